using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The daily run's setup: the seeded dungeon, race and class, and four pools of three
/// preparations from which one each may be picked, with start and cancel buttons and a status
/// line.
/// </summary>
public class DailyPreparationPanel : InfoPanelBase
{
	const int poolCount = 4;
	const int poolSize = 3;

	protected DailyPreparationPool[] pools;
	protected BuildingSlot[] slots;
	protected TextMeshBase titleText;
	protected TextMeshBase dungeonText;
	protected TextMeshBase raceText;
	protected TextMeshBase classText;
	protected TextMeshBase statusText;
	protected PaperTextButton startButton;
	protected PaperTextButton cancelButton;
	protected TextMeshBase nameText;
	protected PaperTextButton setNameButton;
	protected bool askingName;
	protected string typedName = string.Empty;

	public static DailyPreparationPanel CreateNew()
	{
		GameObject go = new GameObject("DailyPreparationPanel");
		DailyPreparationPanel panel = (DailyPreparationPanel)go.AddComponent(typeof(DailyPreparationPanel));
		panel.PopulatePanel();
		panel.Hide();
		return panel;
	}

	protected override void PopulatePanel()
	{
		Color textColour = TextManager.DefaultTextColour;
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(12f, 12f, SpritePlane.Middle));

		titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
		AddChild(titleText);
		titleText.DefaultColor = textColour;
		titleText.Text = textManager.GetText("DailyPrep_Title");
		titleText.transform.localPosition = new Vector3(0.5f, 11.5f, -0.1f);

		dungeonText = CreateLine(10.5f, textColour);
		raceText = CreateLine(9.75f, textColour);
		classText = CreateLine(9f, textColour);

		slots = new BuildingSlot[poolCount * poolSize];
		pools = new DailyPreparationPool[poolCount];
		for (int i = 0; i < poolCount; i++)
		{
			pools[i] = DailyPreparationPool.CreateNew(poolSize);
			AddChild(pools[i]);
			pools[i].transform.localPosition = new Vector3(0.5f + (i % 2) * 5.5f, 6.5f - (i / 2) * 2f, -0.2f);
		}

		statusText = CreateLine(2.5f, textColour);

		startButton = PaperTextButton.CreateNew(4f, 1f, textManager.GetText("DailyPrep_Start"));
		AddChild(startButton);
		startButton.transform.localPosition = new Vector3(7.5f, 0.5f, -0.2f);
		startButton.AddEvent(InputEventType.MouseRelease, typeof(StartDailyEvent));

		cancelButton = PaperTextButton.CreateNew(4f, 1f, textManager.GetText("DailyPrep_Cancel"));
		AddChild(cancelButton);
		cancelButton.transform.localPosition = new Vector3(0.5f, 0.5f, -0.2f);
		cancelButton.AddEvent(InputEventType.MouseRelease, typeof(CancelDailyPrepEvent));

		nameText = CreateLine(1.75f, textColour);
		setNameButton = PaperTextButton.CreateNew(4f, 1f, textManager.GetText("DailyPrep_SetName"));
		AddChild(setNameButton);
		setNameButton.LocalPosition = new Vector3(-100f, -100f, 0f);
	}

	/// <summary>
	/// While a leaderboard name is asked for, typed text edits it (backspace deletes) and the set
	/// button sends what is typed.
	/// </summary>
	public override void Update()
	{
		base.Update();
		if (!askingName || Input.inputString.Length == 0)
		{
			return;
		}
		foreach (char c in Input.inputString)
		{
			typedName = c == '\b' ? typedName.Substring(0, Math.Max(typedName.Length - 1, 0)) : typedName + c;
		}
		nameText.Text = textManager.GetText("DailyPrep_Name") + typedName;
		setNameButton.ClearAllEvents();
		setNameButton.AddEvent(InputEventType.MouseRelease, typeof(SetLeaderboardNameEvent), typedName);
	}

	TextMeshBase CreateLine(float _y, Color _colour)
	{
		TextMeshBase line = TextMeshBase.CreateNew("fonts/Arial 24");
		AddChild(line);
		line.DefaultColor = _colour;
		line.transform.localPosition = new Vector3(0.5f, _y, -0.1f);
		return line;
	}

	public override void RefreshPanel()
	{
		for (int i = 0; i < poolCount; i++)
		{
			pools[i].Refresh();
		}
		NormaliseAllPixels();
	}

	public override void PlayerInteract()
	{
		RefreshPanel();
	}

	public void Show()
	{
		Visible = true;
		MoveToCenterOfScreen(-3f);
		RefreshPanel();
	}

	public void Hide()
	{
		Visible = false;
		MoveOffScreen();
	}

	public void SetDungeon(DungeonBuildingBase _dungeon)
	{
		dungeonText.Text = _dungeon.Name;
	}

	public void SetRace(PlayerRace _race)
	{
		raceText.Text = _race.Name;
	}

	public void SetClass(PlayerClass _class)
	{
		classText.Text = _class.Name;
	}

	/// <summary>
	/// Fills the pools in order, three slot types (or shop items) each; a click picks or drops the
	/// slot.
	/// </summary>
	public void SetPreparationChoices(List<Type> _slotTypes)
	{
		for (int i = 0; i < poolCount; i++)
		{
			PrepOverlayToggleButton[] buttons = pools[i].GetButtons();
			for (int j = 0; j < poolSize; j++)
			{
				int index = i * poolSize + j;
				PrepOverlayToggleButton button = buttons[j];
				button.ClearAllEvents();
				if (index >= _slotTypes.Count)
				{
					slots[index] = null;
					button.slotType = null;
					button.ButtonEnabled = false;
					continue;
				}
				BuildingSlot slot;
				// A shop item is offered in a locker slot, which gives it a sprite and tooltip.
				if (typeof(InventoryItem).IsAssignableFrom(_slotTypes[index]))
				{
					slot = (LockerSlot)InstanceBuilder.Build(typeof(LockerSlot));
					(slot as LockerSlot).Item = (InventoryItem)InstanceBuilder.Build(_slotTypes[index]);
				}
				else
				{
					slot = (BuildingSlot)InstanceBuilder.Build(_slotTypes[index]);
				}
				slots[index] = slot;
				button.slotType = slot.GetType();
				button.ButtonEnabled = true;
				button.ToolTip = slot.ListText + "\n!#m#!" + slot.ToolTip;
				if (slot.GetSpriteNumber() > -1)
				{
					button.OverlayIcon.ChangeSpriteTo(slot.GetSpriteNumber(), slot.GetHueShift());
				}
				button.AddEvent(InputEventType.MouseRelease, typeof(ClickDailyPrepEvent), j, slot, pools[i]);
				// As on a building's prep buttons: in touch mode a tap opens the tooltip window instead.
				if (Controls.TouchMode)
				{
					button.ToolTip = string.Empty;
					button.ClearAllEvents();
					button.AddEvent(InputEventType.MouseRelease, typeof(PrepTooltipShowWindowDailyEvent), j, slot, button, pools[i]);
				}
			}
		}
		ResetSelectedPreps();
	}

	public void ResetSelectedPreps()
	{
		for (int i = 0; i < poolCount; i++)
		{
			pools[i].SelectedSlot = null;
			pools[i].SelectedIndex = -1;
			pools[i].Refresh();
		}
	}

	/// <summary>
	/// The picked slot of each pool that has one.
	/// </summary>
	public List<BuildingSlot> GetPreparations()
	{
		List<BuildingSlot> preparations = new List<BuildingSlot>();
		for (int i = 0; i < poolCount; i++)
		{
			if (pools[i].SelectedSlot != null)
			{
				preparations.Add(pools[i].SelectedSlot);
			}
		}
		return preparations;
	}

	/// <summary>
	/// For each pool, one more than the picked button's index, or 0 when none is picked.
	/// </summary>
	public List<int> GetPreparationsIndex()
	{
		List<int> indexes = new List<int>();
		for (int i = 0; i < poolCount; i++)
		{
			indexes.Add(pools[i].SelectedIndex + 1);
		}
		return indexes;
	}

	/// <summary>
	/// _canStart enables the start button; _showStatus shows _message; _askName shows the name
	/// being typed and the button that sets it as the leaderboard name.
	/// </summary>
	public void SetDailyStatus(bool _canStart, bool _showStatus, bool _askName, string _message)
	{
		startButton.ButtonEnabled = _canStart;
		statusText.Text = _showStatus ? _message : string.Empty;
		askingName = _askName;
		nameText.Text = _askName ? textManager.GetText("DailyPrep_Name") + typedName : string.Empty;
		setNameButton.LocalPosition = _askName ? new Vector3(7.5f, 1.5f, -0.2f) : new Vector3(-100f, -100f, 0f);
		setNameButton.ClearAllEvents();
		setNameButton.AddEvent(InputEventType.MouseRelease, typeof(SetLeaderboardNameEvent), typedName);
	}
}
