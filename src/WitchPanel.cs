/// <summary>
/// A shared popup that shows one toggle button per slot of a building, placed beside that
/// building's overlay. CreateNew builds and populates it only on the first call and keeps that
/// first building; later calls reposition it, refresh it, show it and register it as a popup.
/// PopulatePanel lays the slot buttons out in up to three rows, wires their input according to the
/// control mode, sizes the background from the buttons' extent and adds a ghost button that closes
/// the panel. RefreshPanel pairs slots with buttons by index and resets icons, enabled and toggle
/// state under the active quest's prep rules, and cost tooltips. Right-clicking also closes the
/// panel, and Destroy unregisters the popup.
/// </summary>
public class WitchPanel : BuildingPanel_Base
{
	/// <summary>
	/// Buttons are in the same order as building.Slots; RefreshPanel relies on that order to match
	/// each slot to its button.
	/// </summary>
	protected System.Collections.Generic.List<PrepOverlayToggleButton> potionButtons;

	private BuildingBase building;

	private static WitchPanel myPanel;

	public WitchPanel()
	{
	}

	public static WitchPanel CreateNew(BuildingBase _building)
	{
		// _building is stored only here, so later calls ignore their argument and keep using the
		// first building.
		if (myPanel == null)
		{
			UnityEngine.GameObject gameObject = new UnityEngine.GameObject("Witch Panel");
			WitchPanel component = (WitchPanel)gameObject.AddComponent(typeof(WitchPanel));
			component.building = _building;
			component.PopulatePanel();
			myPanel = component;
		}
		// The panel is placed left of the building's overlay centre by its own width, and
		// vertically centred on it with a 20 offset.
		myPanel.transform.localPosition = new UnityEngine.Vector3(myPanel.building.OverlayCentrePoint.x - myPanel.Width, myPanel.building.OverlayCentrePoint.y - myPanel.Height / 2f + 20f, -10f);
		myPanel.RefreshPanel();
		myPanel.Visible = true;
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(myPanel, 0.3f));
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		this.panels = new System.Collections.Generic.List<BuildingSubPanel_Base>();
		this.potionButtons = new System.Collections.Generic.List<PrepOverlayToggleButton>();
		int buttonInRow = 0;
		// Row sizes for 1 to 9 slots; for example, 7 slots give rows of 2, 3 and 2.
		int[] rowCounts = new int[4];
		switch (this.building.Slots.Count)
		{
		case 1:
			rowCounts[0] = 1;
			break;
		case 2:
			rowCounts[0] = 2;
			break;
		case 3:
			rowCounts[0] = 2;
			rowCounts[1] = 1;
			break;
		case 4:
			rowCounts[0] = 2;
			rowCounts[1] = 2;
			break;
		case 5:
			rowCounts[0] = 3;
			rowCounts[1] = 2;
			break;
		case 6:
			rowCounts[0] = 3;
			rowCounts[1] = 3;
			break;
		case 7:
			rowCounts[0] = 2;
			rowCounts[1] = 3;
			rowCounts[2] = 2;
			break;
		case 8:
			rowCounts[0] = 3;
			rowCounts[1] = 3;
			rowCounts[2] = 2;
			break;
		case 9:
			rowCounts[0] = 3;
			rowCounts[1] = 3;
			rowCounts[2] = 3;
			break;
		}
		int row = 0;
		float maxY = 0f;
		float maxX = 0f;
		float widestRow = 0f;
		// Finds the widest row, which sets the spacing used for every row.
		foreach (int rowCount in rowCounts)
		{
			if (rowCount > widestRow)
			{
				widestRow = rowCount;
			}
		}
		foreach (OccupiedSlot slot in this.building.Slots)
		{
			buttonInRow++;
			PrepOverlayToggleButton prepOverlayToggleButton = PrepOverlayToggleButton.CreateNew(PrepType.Prep);
			// Every row shares the width set by the widest row: a widest row of 3 and a button
			// width of 2 give 4 × 2.3 = 9.2.
			float rowWidth = (widestRow + 1f) * (prepOverlayToggleButton.Width + 0.3f);
			prepOverlayToggleButton.slotType = slot.GetType();
			prepOverlayToggleButton.Cost = slot.Cost;
			prepOverlayToggleButton.MouseOut();
			AddChild(prepOverlayToggleButton);
			// In mouse mode, toggling sets the potion prep directly; otherwise a release opens the
			// prep tooltip window for the slot.
			if (Controls.MouseMode)
			{
				prepOverlayToggleButton.AddEvent(MouseEventToggles.toggledOn, typeof(SetPotionPrepEvent), slot, true);
				prepOverlayToggleButton.AddEvent(MouseEventToggles.toggledOff, typeof(SetPotionPrepEvent), slot, false);
			}
			else
			{
				prepOverlayToggleButton.AddEvent(InputEventType.MouseRelease, typeof(PrepTooltipShowWindowEvent), slot, prepOverlayToggleButton, this.building, true);
			}
			// Splits the shared width into rowCount + 1 gaps. With 5 slots, row 0 places buttons
			// at 1, 2 and 3 quarters of rowWidth, and row 1 at 1 and 2 thirds.
			prepOverlayToggleButton.transform.localPosition = new UnityEngine.Vector3(rowWidth / (rowCounts[row] + 1) * buttonInRow - prepOverlayToggleButton.Width, row * (prepOverlayToggleButton.Height + 0.6f) + 0.8f, -0.15f);
			// These track the buttons' right and top edges so the background can be sized to
			// enclose them.
			maxX = UnityEngine.Mathf.Max(maxX, prepOverlayToggleButton.transform.localPosition.x + prepOverlayToggleButton.Width);
			maxY = UnityEngine.Mathf.Max(maxY, prepOverlayToggleButton.transform.localPosition.y + prepOverlayToggleButton.Height);
			this.potionButtons.Add(prepOverlayToggleButton);
			prepOverlayToggleButton.Visible = true;
			// A row is full once buttonInRow reaches its count; the counter then restarts for the
			// next row.
			if (buttonInRow >= rowCounts[row])
			{
				row++;
				buttonInRow = 0;
			}
		}
		SpriteBase background = SpriteLoader.GetSpriteLoader().CreatePaperSprite(maxX + 0.2f, maxY + 0.2f, 1);
		this.SetBackground(background);
		// Set after the background, because the offset uses the panel's Width and Height.
		base.transform.localPosition = new UnityEngine.Vector3(this.building.OverlayCentrePoint.x - this.Width, this.building.OverlayCentrePoint.y - this.Height / 2f + 20f, -10f);
		GhostButton ghostButton = GhostButton.CreateNew(30f, 20f);
		this.AddChild(ghostButton);
		ghostButton.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0.1f);
		ghostButton.transform.position = new UnityEngine.Vector3(0f, 0f, ghostButton.transform.position.z);
		ghostButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		// The state is passed as it stands when the panel is populated, while the right-click path
		// in Update reads CurrentState at click time.
		ghostButton.AddEvent(InputEventType.MouseRelease, typeof(SetStateEvent), KingdomManager.kingdom.CurrentState);
	}

	public void Update()
	{
		if (UnityEngine.Input.GetMouseButtonUp(1))
		{
			EventManager.AddEvent(new UIClosePanelEvent(this));
			EventManager.AddEvent(new SetStateEvent(KingdomManager.kingdom.CurrentState));
		}
	}

	public override void RefreshPanel()
	{
		int buttonIndex = 0;
		foreach (BuildingSlot slot in this.building.Slots)
		{
			// The old icon is destroyed first; a new one is created only when the slot has a
			// sprite path or a sprite number above -1.
			if (this.potionButtons[buttonIndex].OverlayIcon != null)
			{
				this.potionButtons[buttonIndex].OverlayIcon.Destroy();
			}
			this.potionButtons[buttonIndex].ToggledOn = false;
			// Enabled and toggle state change only during Preparation; in other states they keep
			// their earlier values apart from the reset above.
			if (KingdomManager.kingdom.CurrentState == KingdomState.Preparation)
			{
				bool buttonEnabled = true;
				if (InfoCarrier.GetInfoCarrier().ActiveQuest != null)
				{
					QuestBase activeQuest = InfoCarrier.GetInfoCarrier().ActiveQuest;
					// When prepListBan is set, the list names banned slot types; when it is not
					// set, only the listed types stay enabled.
					if (activeQuest.prepListBan)
					{
						if (activeQuest.prepList.Contains(slot.GetType()))
						{
							buttonEnabled = false;
						}
					}
					else if (!activeQuest.prepList.Contains(slot.GetType()))
					{
						buttonEnabled = false;
					}
				}
				this.potionButtons[buttonIndex].ButtonEnabled = buttonEnabled;
				Witch_Potion witch_Potion = slot as Witch_Potion;
				if (witch_Potion != null)
				{
					// CheckToggle runs before Toggle is read so that the button shows the potion's
					// current state.
					witch_Potion.CheckToggle();
					this.potionButtons[buttonIndex].ToggledOn = witch_Potion.Toggle;
				}
			}
			this.potionButtons[buttonIndex].MouseOut();
			if (slot.GetSpritePath().Length > 0)
			{
				this.potionButtons[buttonIndex].OverlayIcon = SpriteLoader.GetSpriteLoader().CreateSprite(slot.GetSpritePath(), 30, 30, 1f, 1f);
			}
			else if (slot.GetSpriteNumber() > -1)
			{
				this.potionButtons[buttonIndex].OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(slot.GetSpriteNumber(), 1f, 1f, slot.GetHueShift());
			}
			this.potionButtons[buttonIndex].ToolTip = slot.ToolTip;
			if (KingdomManager.kingdom.CurrentState != KingdomState.OnMission && slot.Cost > 0)
			{
				// Pending preparation cost counts against gold: with gold 100, PreparationCost 80
				// and a slot cost of 30, 110 > 100 takes the first prefix.
				if (slot.Cost + KingdomManager.kingdom.PreparationCost > KingdomManager.kingdom.Gold)
				{
					this.potionButtons[buttonIndex].ToolTip = "!#a#!" + TextManager.getTextManager().GetText("Kingdom_prepcost_display") + slot.Cost + "\n!#w#!" + this.potionButtons[buttonIndex].ToolTip;
				}
				else
				{
					this.potionButtons[buttonIndex].ToolTip = "!#y#!" + TextManager.getTextManager().GetText("Kingdom_prepcost_display") + slot.Cost + "\n!#w#!" + this.potionButtons[buttonIndex].ToolTip;
				}
			}
			buttonIndex++;
		}
	}

	public override void Destroy()
	{
		// The popup is unregistered before the base teardown runs.
		EventManager.AddEvent(new UIUnregisterPopupPanelEvent(this));
		base.Destroy();
	}
}
