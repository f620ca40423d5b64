/*
 * Base class for a god. It holds the god's boon list, the worship, convert and desecrate boons,
 * display data and the altars registered to it, and routes punishment and speech through
 * EventManager and UI panels. Subclasses fill the boons and display numbers in their constructors,
 * after this constructor has set up empty lists and the convert and desecrate boons. Boons are
 * structs, so SetBoonUsed, SetBoonAvailable and SetAllBoonsUsed copy an entry, change it and store
 * it back at its index. TryInvokePunishment runs InvokePunishment once and then clears CanPunish;
 * overrides set punishMessage before calling the base.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GodBase
{
	protected SpriteBase graphic;

	protected int spriteNumber;

	protected int portraitNum;

	protected int altarPanelBackgroundSpriteNumber;

	protected Type handlerType;

	protected string name;

	protected string description;

	protected string lastMessage;

	protected string punishMessage;

	protected string punishCodex;

	protected List<BoonInfo> boons;

	protected List<BoonInfo> convertGods;

	protected BoonInfo worshipBoon;

	protected BoonInfo convertBoon;

	protected BoonInfo desecrateBoon;

	protected GodActiveInfoPanel panel;

	protected Color glowColor;

	/// <summary>
	/// Cleared by TryInvokePunishment after it punishes; the CanPunish setter can turn it back on.
	/// </summary>
	protected bool canPunish = true;

	protected List<AltarInteraction> altarList;

	public bool boonsReduced;

	public bool CanPunish
	{
		get
		{
			return canPunish;
		}
		set
		{
			canPunish = value;
		}
	}

	public int SpriteNumber
	{
		get
		{
			return spriteNumber;
		}
	}

	public List<AltarInteraction> Altars
	{
		get
		{
			// Returns a new list on each call, so callers can't add or remove altars through it;
			// the AltarInteraction objects themselves are shared.
			return new List<AltarInteraction>(altarList);
		}
	}

	public GodActiveInfoPanel PietyPanel
	{
		get
		{
			return panel;
		}
	}

	public Vector3 Position
	{
		get
		{
			// With no graphic, the getter gives the zero vector and the setter does nothing.
			if (graphic != null)
			{
				return graphic.transform.position;
			}
			return default(Vector3);
		}
		set
		{
			if (graphic != null)
			{
				graphic.transform.position = value;
			}
		}
	}

	public string Name
	{
		get
		{
			return name;
		}
	}

	public string Description
	{
		get
		{
			return description;
		}
	}

	public string LastMessage
	{
		get
		{
			return lastMessage;
		}
		set
		{
			lastMessage = value;
		}
	}

	public string PunishMessage
	{
		get
		{
			return punishMessage;
		}
	}

	public string PunishCodex
	{
		get
		{
			return punishCodex;
		}
	}

	public BoonInfo WorshipBoon
	{
		get
		{
			return worshipBoon;
		}
	}

	public BoonInfo ConvertBoon
	{
		get
		{
			return convertBoon;
		}
	}

	public BoonInfo DesecrateBoon
	{
		get
		{
			return desecrateBoon;
		}
	}

	public int PortraitNum
	{
		get
		{
			return portraitNum;
		}
	}

	public int AltarPanelBackgroundSpriteNumber
	{
		get
		{
			return altarPanelBackgroundSpriteNumber;
		}
	}

	public Type HandlerType
	{
		get
		{
			return handlerType;
		}
	}

	public List<BoonInfo> Boons
	{
		get
		{
			return boons;
		}
		set
		{
			boons = value;
		}
	}

	public List<BoonInfo> ConvertGods
	{
		get
		{
			return convertGods;
		}
	}

	public GodActiveInfoPanel Panel
	{
		get
		{
			return panel;
		}
	}

	public Color GlowColor
	{
		get
		{
			return glowColor;
		}
	}

	/// <summary>
	/// The convert boon costs 0 and raises ConvertGodEvent. The desecrate boon gets no event type
	/// and a cost of 0. Subclasses may replace worshipBoon's event type: GodBinlor and GodDracul
	/// set it to null.
	/// </summary>
	public GodBase(string _name, string _description, Type _handlerType)
	{
		name = _name;
		description = _description;
		handlerType = _handlerType;
		boons = new List<BoonInfo>();
		convertGods = new List<BoonInfo>();
		worshipBoon = default(BoonInfo);
		convertBoon = default(BoonInfo);
		convertBoon.cost = 0;
		convertBoon.boonEventType = typeof(ConvertGodEvent);
		worshipBoon.boonEventType = typeof(WorshipGodEvent);
		convertBoon.displayEffects = new BoonEffectManager();
		convertBoon.name = TextManager.getTextManager().GetText("God_Convert");
		convertBoon.description = TextManager.getTextManager().GetText("God_Convert_Desc");
		convertBoon.used = false;
		glowColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		desecrateBoon = default(BoonInfo);
		desecrateBoon.displayEffects = new BoonEffectManager();
		desecrateBoon.name = TextManager.getTextManager().GetText("God_Desecrate");
		desecrateBoon.description = TextManager.getTextManager().GetText("God_Desecrate_Desc");
		altarList = new List<AltarInteraction>();
	}

	/// <summary>
	/// If several boons share the event's type, only the last one found is updated. A
	/// non-repeatable boon is flagged used, and every match gains costIncrease: cost 10 with an
	/// increase of 15 becomes 25, then 40. With no match nothing changes and no log event is
	/// raised.
	/// </summary>
	public void SetBoonUsed(GodBoonEvent _boonEvent)
	{
		int boonIndex = -1;
		for (int i = 0; i < boons.Count; i++)
		{
			if (boons[i].boonEventType == _boonEvent.GetType())
			{
				boonIndex = i;
			}
		}
		if (boonIndex != -1)
		{
			BoonInfo boon = boons[boonIndex];
			if (!boon.repeatable)
			{
				boon.used = true;
			}
			boon.cost = boons[boonIndex].cost + boon.costIncrease;
			boons[boonIndex] = boon;
			EventManager.AddEvent(new LogBoonTakenEvent(boon));
		}
	}

	public BoonInfo GetBoon(Type _boonEventType)
	{
		for (int i = 0; i < boons.Count; i++)
		{
			if (boons[i].boonEventType == _boonEventType)
			{
				return boons[i];
			}
		}
		throw new UnityException("Boon not found: " + _boonEventType);
	}

	/// <summary>
	/// Works like SetBoonUsed but clears used for non-repeatable boons; it still adds costIncrease
	/// and raises no log event.
	/// </summary>
	public void SetBoonAvailable(GodBoonEvent _boonEvent)
	{
		int boonIndex = -1;
		for (int i = 0; i < boons.Count; i++)
		{
			if (boons[i].boonEventType == _boonEvent.GetType())
			{
				boonIndex = i;
			}
		}
		if (boonIndex != -1)
		{
			BoonInfo boon = boons[boonIndex];
			if (!boon.repeatable)
			{
				boon.used = false;
			}
			boon.cost = boons[boonIndex].cost + boon.costIncrease;
			boons[boonIndex] = boon;
		}
	}

	/// <summary>
	/// Half the current piety, rounded down, but never under 25. Piety 70 gives 35; piety 30 gives
	/// 15, which is raised to 25.
	/// </summary>
	public int GetConvertCost()
	{
		return Mathf.FloorToInt(Mathf.Max((float)GameManager.player.Piety * 0.5f, 25f));
	}

	/// <summary>
	/// Costs are left unchanged and repeatable boons stay available.
	/// </summary>
	public void SetAllBoonsUsed()
	{
		for (int i = 0; i < boons.Count; i++)
		{
			BoonInfo value = boons[i];
			if (!value.repeatable)
			{
				value.used = true;
			}
			boons[i] = value;
		}
	}

	/// <summary>
	/// Skips null entries and altars whose god is a different runtime type from this one.
	/// </summary>
	public void ActivateAltar()
	{
		foreach (AltarInteraction altar in altarList)
		{
			if (altar != null && altar.god.GetType() == GetType())
			{
				altar.Activate();
			}
		}
	}

	public virtual void TryInvokePunishment()
	{
		if (canPunish)
		{
			InvokePunishment();
			canPunish = false;
		}
	}

	/// <summary>
	/// Steps run in this order: the anger animation event, a piety log entry, speech using
	/// punishMessage, then a codex entry keyed by ToString(). The piety message's sprite number is
	/// chosen by this object's runtime type, with a default for types not listed.
	/// </summary>
	public virtual void InvokePunishment()
	{
		EventManager.AddEvent(new AnimGodAngerEvent(0.01f));
		int _spriteNumber = 6145;
		if (GetType() == typeof(GodBinlor))
		{
			_spriteNumber = 52247;
		}
		if (GetType() == typeof(GodDracul))
		{
			_spriteNumber = 52259;
		}
		if (GetType() == typeof(GodEarthmother))
		{
			_spriteNumber = 52267;
		}
		if (GetType() == typeof(GodGlowingGuardian))
		{
			_spriteNumber = 52282;
		}
		if (GetType() == typeof(GodJehoraJeheyu))
		{
			_spriteNumber = 52289;
		}
		if (GetType() == typeof(GodMysteraAnnur))
		{
			_spriteNumber = 52297;
		}
		if (GetType() == typeof(GodTikkiTooki))
		{
			_spriteNumber = 52312;
		}
		if (GetType() == typeof(GodTaurog))
		{
			_spriteNumber = 52320;
		}
		AddPietyMessage(new PunishPietyEffect(_spriteNumber));
		AddSpokenMessage(punishMessage);
		EventManager.AddEvent(new CodexAddGodPunishEntryEvent(ToString()));
	}

	/// <summary>
	/// The bubble is anchored at the centre of a chosen altar tile, offset by its level's
	/// transform. Without such an altar it falls back to a fixed position and bubble type none.
	/// </summary>
	public void AddSpokenMessage(string _message)
	{
		AltarInteraction nearestAltar = GetNearestAltar();
		SpriteBase spriteFromNumber = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNumber, 1f, 1f);
		if (nearestAltar == null)
		{
			SpeechBubblePanel.CreateNew(_message, spriteFromNumber, ImageAlign.left, new Vector2(5f, 8f), SpeechBubbleAlign.none, SpeechBubbleType.none);
		}
		else
		{
			SpeechBubblePanel.CreateNew(_message, spriteFromNumber, ImageAlign.left, new Vector2(nearestAltar.ParentLevel.transform.position.x + (float)nearestAltar.gridX + 0.5f, nearestAltar.ParentLevel.transform.position.y + (float)nearestAltar.gridY + 0.5f), SpeechBubbleAlign.none, SpeechBubbleType.speech);
		}
	}

	public void AddPietyMessage(PietyEffectBase _effect)
	{
		EventManager.AddEvent(new AddPietyLogMessageEvent(_effect));
		EventManager.AddEvent(new UIRefreshTabPanelsEvent());
	}

	public void AddAltar(AltarInteraction _altar)
	{
		altarList.Add(_altar);
	}

	/// <summary>
	/// Distance plays no part. It collects this god's revealed altars on the current grid and picks
	/// one index with Recipe.Range, or returns null if none qualify.
	/// </summary>
	protected AltarInteraction GetNearestAltar()
	{
		List<AltarInteraction> list = new List<AltarInteraction>();
		foreach (AltarInteraction altar in altarList)
		{
			if (altar != null && altar.god.GetType() == GetType() && altar.ParentLevel == GameManager.gridManager.CurrentGrid && altar.ParentLevel.IsRevealed(altar.gridX, altar.gridY))
			{
				list.Add(altar);
			}
		}
		if (list.Count > 0)
		{
			return list[Recipe.Range(0, list.Count, RandomType.Random)];
		}
		return null;
	}

	/// <summary>
	/// Registers the menu as a popup, passing 0.3 to UIRegisterPopupPanelEvent.
	/// </summary>
	public virtual void CreateGodMenu()
	{
		GodMenuPanel panel = GodMenuPanel.CreateNew(this);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
	}
}
