using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles GameEvents that deal with the Codex
/// </summary>
public class CodexHandler : GameEventHandler
{
	#region vars

	/// <summary>
	/// A loading panel to front the shitty codex initialization, to make it look like we're bothering to load
	/// </summary>
	private CodexLoadingPanel loadingPanel;

	#endregion

	#region ctor

	/// <summary>
	/// Constructor of CodexHandler. Adds relevant events to TypeList.
	/// </summary>
	public CodexHandler()
	{
		// The plain add and remove events take raw keys. The category-specific events below build
		// prefixed keys through AddToCodex.
		typeList.Add(typeof(CodexAddEntryEvent));
		typeList.Add(typeof(CodexRemoveEntryEvent));
		typeList.Add(typeof(CodexSetPageEvent));
		typeList.Add(typeof(CodexSeekItemEvent));

		typeList.Add(typeof(UIShowMenuEvent));

		#region types for adding events to the codex

		typeList.Add(typeof(CodexAddGlyphEntryEvent));
		typeList.Add(typeof(CodexAddItemEntryEvent));
		typeList.Add(typeof(CodexAddBossEntryEvent));
		typeList.Add(typeof(CodexAddClassEntryEvent));
		typeList.Add(typeof(CodexAddRaceEntryEvent));
		typeList.Add(typeof(CodexAddEffectPlayerEntryEvent));
		typeList.Add(typeof(CodexAddEffectEnemyEntryEvent));
		typeList.Add(typeof(CodexAddLoreEntryEvent));
		typeList.Add(typeof(CodexAddCreditEntryEvent));
		typeList.Add(typeof(CodexAddGodMainEntryEvent));
		typeList.Add(typeof(CodexAddGodLikeEntryEvent));
		typeList.Add(typeof(CodexAddGodPunishEntryEvent));

		#endregion
	}

	#endregion

	#region methods

	#region ProcessGameEvents

	/// <summary>
	/// Handles CodexAddEntryEvents. If the entry doesn't exist in our codex, it will be added. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddEntryEvent. This contains a string with the entry key to be added.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddEntryEvent _event)
	{
		// if we do not yet have this codex entry, add it

		if(!InfoCarrier.GetInfoCarrier().CodexEntries.Contains(_event.codexEntryKey))
		{
			// The key is stored exactly as given, with no category prefix and with no new flag,
			// unlike in AddToCodex.
			InfoCarrier.GetInfoCarrier().CodexEntries.Add(_event.codexEntryKey);
		}
	}

	/// <summary>
	/// Handles CodexRemoveEntryEvents. If the entry exists in our codex, it will be removed. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexRemoveEntryEvent. This contains a string with the entry key to be removed.
	/// </param>
	public virtual void ProcessGameEvent(CodexRemoveEntryEvent _event)
	{
		// if we have this codex entry, remove it

		while(InfoCarrier.GetInfoCarrier().CodexEntries.Contains(_event.codexEntryKey))
		{
			// The loops run until Contains returns false, so removal does not depend on the
			// collections holding each key only once.
			InfoCarrier.GetInfoCarrier().CodexEntries.Remove(_event.codexEntryKey);
		}

		while(InfoCarrier.GetInfoCarrier().CodexEntriesNew.Contains(_event.codexEntryKey))
		{
			InfoCarrier.GetInfoCarrier().CodexEntriesNew.Remove(_event.codexEntryKey);
		}
	}

	/// <summary>
	/// Handles CodexSetPageEvents. Sets the current page of the codex to the appropriate category and page number. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexSetPageEvent. This contains a CodexCategoryEnum which tells us which tab the page is in, and an int which tells us which page to go to.
	/// </param>
	public virtual void ProcessGameEvent(CodexSetPageEvent _event)
	{
		// don't need to check if it's already open, we don't allow for opening multiple instances of a menu

		CodexMainPanel codexPanel = CodexMainPanel.CreateNew();

		// The panel is registered through a queued event, but SetPage runs right away on the new
		// instance, before that event is processed.
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(codexPanel, 0.75f));

		codexPanel.SetPage(_event.category, _event.pageNum);
	}

	/// <summary>
	/// Handles UIShowMenuEvents. Starts the LoadCodexRoutine coroutine. (E)
	/// </summary>
	/// <param name="_event">
	/// A UIShowMenuEvent. This tells the CodexHandler to show the Codex.
	/// </param>
	public virtual void ProcessGameEvent(UIShowMenuEvent _event)
	{
		// Runs as a coroutine, so the loading panel can draw for a frame before the codex is
		// built. A menu already open (its panel registered) is not opened a second time.
		if(!System.Array.Exists(Object.FindObjectsOfType<CodexMainPanel>(), menu => menu.Registered))
		{
			CoroutineUtils.instance.StartCoroutine(LoadCodexRoutine());
		}
	}

	/// <summary>
	/// Handles CodexSeekItemEvents. Sets the current page of the codex to the appropriate item, if it is in the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexSeekItemEvent. This tells the CodexHandler to search for an item and show it in the codex.
	/// </param>
	public virtual void ProcessGameEvent(CodexSeekItemEvent _event)
	{
		// The search is run against the panel carried by the event, not one looked up here.
		_event.codexPanel.SeekItem(_event.codexEntry);
	}

	/// <summary>
	/// Handles CodexAddGlyphEntryEvents. Adds the Glyph associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddGlyphEntryEvent containing a string representing a Glyph in our Glyph database.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddGlyphEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.glyphs, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddItemEntryEvents. Adds the Item associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddItemEntryEvent containing a string representing an Item in our Item database.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddItemEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.items, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddBossEntryEvents. Adds the Boss associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddBossEntryEvent containing a string representing a Boss in our Boss database.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddBossEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.bosses, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddClassEntryEvents. Adds the Class associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddClassEntryEvent containing a string representing a Class in our Class database.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddClassEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.classes, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddRaceEntryEvents. Adds the Race associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddRaceEntryEvent containing a string representing a Race in our Race database.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddRaceEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.races, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddEffectPlayerEntryEvents. Adds the Effect associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddEffectPlayerEntryEvent containing a string representing an Effect in our database of effects that can effect the player.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddEffectPlayerEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.effects_player, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddEffectEnemyEntryEvents. Adds the Effect associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddEffectEnemyEntryEvent containing a string representing an Effect in our database of effects that can effect enemies.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddEffectEnemyEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.effects_enemy, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddLoreEntryEvents. Adds the Lore Object associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddLoreEntryEvent containing a string representing a Lore Object in our database of Lore Objects.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddLoreEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.lore, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddCreditEntryEvents. Adds the Credit associated with the event to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddCreditEntryEvent containing a string representing a Credit in our database of Credits.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddCreditEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.credits, _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddGodMainEntryEvents. Adds the relevant God and its Boons to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddGodMainEntry event containing a God.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddGodMainEntryEvent _event)
	{
		// The boon keys below use the index in the boon list, so reordering a god's Boons changes
		// which codex keys are unlocked.
		var godString = _event.god.ToString();

		AddToCodex(CodexCategoryEnum.gods, "main|" + godString);
		AddToCodex(CodexCategoryEnum.gods, "good_main|" + godString);
		AddToCodex(CodexCategoryEnum.gods, "bad_main|" + godString);

		int boonNum = 0;

		// A throwaway instance, built only to count its boons. For three boons the keys are
		// boons|God|0 to boons|God|2.
		var godInstance = (GodBase)InstanceBuilder.Build(_event.god);

		foreach(var boon in godInstance.Boons)
		{
			AddToCodex(CodexCategoryEnum.gods, "boons|" + godString + "|" + boonNum);
			boonNum++;
		}
	}

	/// <summary>
	/// Handles CodexAddGodLikeEntryEvents. Adds the relevant God's Main page to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddGodLikeEntry event containing a God.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddGodLikeEntryEvent _event)
	{
		// The Like and Punish events prefix the raw key with "info|" and "punish|"; they do not go
		// through the god's ToString.
		AddToCodex(CodexCategoryEnum.gods, "info|" + _event.codexEntryKey);
	}

	/// <summary>
	/// Handles CodexAddGodPunishEntryEvents. Adds the relevant God's Punish page to the codex. (E)
	/// </summary>
	/// <param name="_event">
	/// A CodexAddGodPunishEntry event containing a God.
	/// </param>
	public virtual void ProcessGameEvent(CodexAddGodPunishEntryEvent _event)
	{
		AddToCodex(CodexCategoryEnum.gods, "punish|" + _event.codexEntryKey);
	}

	#endregion

	#region internal

	/// <summary>
	/// Adds an entry to the CodexEntries and CodexEntriesNew collections in InfoCarrier.
	/// </summary>
	/// <param name="_category">
	/// The category of the codex entry. Uses the CodexCategoryEnum enum.
	/// </param>
	/// <param name="_entry">
	/// The actual key we are adding to the CodexEntries collection.
	/// </param>
	private void AddToCodex(CodexCategoryEnum _category, string _entry)
	{
		// All failures are caught and recorded as a "warning" stat, so unlocking an entry never
		// interrupts the caller's event.
		try
		{
			// if the collection is null
			if(InfoCarrier.GetInfoCarrier().CodexEntries == null)
			{
				// instantiate both fields
				InfoCarrier.GetInfoCarrier().CodexEntries = new HashSet<string>();
				// Both sets are created only when CodexEntries is null. CodexEntriesNew is not
				// checked on its own.
				InfoCarrier.GetInfoCarrier().CodexEntriesNew = new HashSet<string>();
			}

			// add the category to the beginning of the entry
			var key = (int)_category + "|" + _entry;

			// if the entry doesn't already exist
			if(!InfoCarrier.GetInfoCarrier().CodexEntries.Contains(key))
			{
				// add the entry
				InfoCarrier.GetInfoCarrier().CodexEntries.Add(key);

				// if this isn't a credit
				if(_category != CodexCategoryEnum.credits)
				{
					// also add the entry to CodexEntriesNew, to flag it as new to the codex
					InfoCarrier.GetInfoCarrier().CodexEntriesNew.Add(key);
				}
			}
		}
		catch(System.Exception ex)
		{
			// categoryNull is never set, because an enum cannot be null, so that branch always
			// prints the category name.
			bool categoryNull = false;
			bool entryNull = false;
			
			if(_entry == null)
			{
				entryNull = true;
			}
			
			var string_warning = "There was a problem while trying to add an entry to the codex. The category is ";
			if(categoryNull)
			{
				string_warning += "null";
			}
			else
			{
				string_warning += _category.ToString();
			}
			string_warning += " and the entry is ";
			if(entryNull)
			{
				string_warning += "null";
			}
			else
			{
				string_warning += _entry.ToString();
			}
			
			string_warning += ". Exception was:\n" + ex.Message;
			
			EventManager.AddEvent(new SaveStatEvent("warning", string_warning));
		}
	}

	/// <summary>
	/// Instantiates the CodexLoadingPanel (if it does not yet exist), shows it, then waits for one cycle.
	/// Then adds a CodexSetPageEvent to the top of the stack to actually show the Codex contents, waits another cycle, then hides the loading panel.
	/// </summary>
	/// <returns>
	/// nothing
	/// </returns>
	private IEnumerator LoadCodexRoutine()
	{
		// The loading panel is created once and reused on later openings.
		if(loadingPanel == null)
		{
			loadingPanel = CodexLoadingPanel.CreateNew();
		}

		loadingPanel.Show();

		// The first yield lets the loading panel draw before the codex is built.
		yield return null;

		EventManager.AddEvent(new CodexSetPageEvent(CodexCategoryEnum.contents, 0));

		// The second yield keeps the loading panel up for one more frame before it is hidden.
		yield return null;

		loadingPanel.Hide();
	}

	#endregion

	#endregion
}
