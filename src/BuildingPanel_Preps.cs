/*
 * Builds a single shared preparation panel for a building, lays out its slot buttons in centred
 * rows, and for two adventurers' guild building types adds a row-wrapped grid of draggable loot
 * items above the slots. CreateNew builds the panel's fixed children once through PopulatePanel
 * and then reuses that instance. The overload that takes a parent sets parentPanel before
 * RefreshPanel runs, because RefreshPanel reads parentPanel.Building throughout. RefreshPanel
 * parks and clears every button, rebuilds loot and slot positions, sizes the header and background
 * from the highest element placed, and calls base.RefreshPanel before a second pass that sets slot
 * icons, tooltips and input events. Update normalises the text and header positions once, after
 * stoppedMoving becomes true.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Building panel_ preps.
/// </summary>
public class BuildingPanel_Preps : BuildingSubPanel_Base 
{
	/// <summary>
	/// Single instance shared by both CreateNew overloads; once set it is returned on every later
	/// call, so its children are created only once.
	/// </summary>
	static BuildingPanel_Preps myPanel = null;

	protected SpriteBase headerSprite;
	protected TextMeshBase titleText;
	protected TextMeshBase prepText;
	protected List<PrepOverlayButton> slotButtons;
	protected List<PrepOverlayButton> lootButtons;
	protected DDGameObject interestIndicator;
	/// <summary>
	/// Filled during a locker refresh with one key per distinct item type shown; each value is
	/// stored as null here.
	/// </summary>
	protected Dictionary<InventoryItem, PrepOverlayButton> myLoot;
	/// <summary>
	/// Item-type bitmask that a loot item must contain in full to be offered for dragging; copied
	/// from the building's SalesItemTypes.
	/// </summary>
	protected InventoryItemType dragType;

	// Update is called once per frame
	new public void Update()
	{
		base.Update();
		// normalisedText is set here so the positions are normalised on one frame only, not on
		// every frame after the panel stops moving.
		if(stoppedMoving && !normalisedText)
		{
			normalisedText = true;
			titleText.NormalisePosition();
			if(prepText != null)
			{
				prepText.NormalisePosition();
			}
			headerSprite.NormalisePosition();
		}
	}

	/// <summary>
	/// Returns the shared panel without setting a parent or refreshing it, and moves it to (-100,
	/// -100, 0) on every call.
	/// </summary>
	public static BuildingPanel_Preps CreateNew()
	{
		if(myPanel == null)
		{
			GameObject panelPrefab = new GameObject();
			BuildingPanel_Preps panel = (BuildingPanel_Preps)panelPrefab.AddComponent(typeof(BuildingPanel_Preps));
			panel.PopulatePanel();
			myPanel = panel;
		}
		myPanel.transform.position = new Vector3(- 100, -100, 0);
		return myPanel;
	}

	/// <summary>
	/// Unlike the parameterless overload, this one assigns the parent first, because RefreshPanel
	/// dereferences parentPanel.Building, and then closes any side panel before rebuilding the
	/// layout.
	/// </summary>
	public static BuildingPanel_Preps CreateNew(BuildingPanel_Base _parent)
	{
		if(myPanel == null)
		{
			GameObject panelPrefab = new GameObject();
			BuildingPanel_Preps panel = (BuildingPanel_Preps)panelPrefab.AddComponent(typeof(BuildingPanel_Preps));
			panel.PopulatePanel();
			myPanel = panel;
		}
		myPanel.parentPanel = _parent;
		myPanel.DestroySidePanel();
		myPanel.RefreshPanel();
		return myPanel;
	}

	protected override void PopulatePanel()
	{
		// Creates every child the panel reuses across refreshes; RefreshPanel only repositions and
		// re-skins these objects and never recreates them, except for extra loot buttons.
		titleText = TextMeshBase.CreateNew("fonts/PortCred_20");
		AddChild(titleText);
		titleText.DefaultColor = Color.black;
		titleText.Width = 6f;

		int spriteSheetNo = 51200;
		lootButtons = new List<PrepOverlayButton>();
		slotButtons = new List<PrepOverlayButton>();
		// Makes nine loot buttons and nine slot buttons, each parked at (1, 1, 5). RefreshPanel
		// indexes slotButtons by slot position, so a building can show at most nine slots.
		for (int i = 0; i < 9; i++)
		{
			PrepOverlayButton overlayButton = PrepOverlayButton.CreateNew(PrepType.Prep);
			overlayButton.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(9216, 1f, 1f);
			AddChild(overlayButton);
			overlayButton.transform.localPosition = new Vector3(1, 1, 5);
			lootButtons.Add(overlayButton);
			overlayButton = PrepOverlayButton.CreateNew(PrepType.Prep);
			overlayButton.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(9216, 1f, 1f);
			AddChild(overlayButton);
			overlayButton.transform.localPosition = new Vector3(1, 1, 5);
			slotButtons.Add(overlayButton);
		}

		prepText = TextMeshBase.CreateNew("fonts/PortCred_20");
		AddChild(prepText);
		prepText.DefaultColor = new Color(0.24f, 0.12f, 0);
		prepText.Text = textManager.GetText("AdventurersGuild_LockerPanel_Header");
		prepText.Width = 6f;


		headerSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteSheetNo, 20f / 3f, 1.3f);
		AddChild(headerSprite);

		// arrows
		interestIndicator = DDGameObject.CreateNew(0, 0);
		AddChild(interestIndicator);
		AnimTransform arrow1 = AnimTransform.CreateNew("AnimationClips/IntrestJiggle", true, false, true);
		interestIndicator.AddChild(arrow1);
		arrow1.transform.localPosition = new Vector3(0, 0, 0);
		SpriteBase arrow1Sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/BPanelSheet01",
		                                                                      new Vector4(203, 399, 271, 467),
		                                                                      1.7f / 1.5f, 1.7f / 1.5f);
		arrow1.AddChild(arrow1Sprite);
		arrow1Sprite.transform.localPosition = new Vector3(-1f / 2f, -2f / 3f, 0);

		AnimTransform arrow2 = AnimTransform.CreateNew("AnimationClips/IntrestJiggle", true, false, true);
		interestIndicator.AddChild(arrow2);
		arrow2.transform.localPosition = new Vector3(1f / 6f, -1f / 6f, 0);
		SpriteBase arrow2Sprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/BPanelSheet01",
		                                                                      new Vector4(273, 399, 341, 467), 
		                                                                      1.7f / 1.5f, 1.7f / 1.5f);
		arrow2.AddChild(arrow2Sprite);
		arrow2Sprite.transform.localPosition = new Vector3(-1f / 2f, -2f / 3f, 0.01f);

		float duration = 1;
		arrow1.Play(duration, true);
		arrow2.Play(duration, true);
		interestIndicator.transform.localPosition = new Vector3(1, 1, 5);

		base.PopulatePanel();
	}

	public override void RefreshPanel()
	{
		// Holds the height of the highest element placed so far; each later section is stacked
		// above it.
		float sizeIndicator = 0;
		string panelName = textManager.GetText("BuildingPanel_preps");

		int spriteSheetNo = 51200;
		// Both lists are built in pairs of nine, but lootButtons may grow, so each list is reset
		// in its own loop; every button is parked at (1, 1, 5)
		// and stripped of its events before the layout is rebuilt.
		for(int i = 0; i < lootButtons.Count; i++)
		{
			lootButtons[i].transform.localPosition = new Vector3(1, 1, 5);
			lootButtons[i].ClearAllEvents();
		}
		for(int i = 0; i < slotButtons.Count; i++)
		{
			slotButtons[i].transform.localPosition = new Vector3(1, 1, 5);
			slotButtons[i].ClearAllEvents();
		}
		prepText.Text = string.Empty;
		interestIndicator.transform.localPosition = new Vector3(1, 1, 5);

		// Only these two exact runtime types get the locker layout; for other buildings the header
		// stays on spriteSheetNo 51200 and the loot area is left empty.
		if(parentPanel.Building.GetType() == typeof(AdventurersGuild_lvl2) ||
		   parentPanel.Building.GetType() == typeof(AdventurersGuild_lvl3))
		{
			#region AdventurersGuild_lvl2 || AdventurersGuild_lvl3
			spriteSheetNo = 51208;

			panelName = textManager.GetText("AdventurersGuild_LockerPanel_Title");

			bool allLocker = false;

			LootData loot = InfoCarrier.GetInfoCarrier().LootData;
			if(loot.loot != null)
			{
				LootData infoCarrierLoot = InfoCarrier.GetInfoCarrier().LootData;
				foreach(InventoryItem item in infoCarrierLoot.loot)
				{
					// Setting allLocker needs only one shared bit between the item's type and
					// SalesItemTypes. The selection loop below is stricter and needs every bit of
					// dragType.
					if((item.ItemType & parentPanel.Building.SalesItemTypes) > 0)
					{
						allLocker = true;
					}
				}
			}

			if(allLocker)
			{
				EventManager.AddEvent(new LockerShowPanelEvent(this));
				dragType = parentPanel.Building.SalesItemTypes;

				myLoot = new Dictionary<InventoryItem, PrepOverlayButton>();
				List<System.Type> typeList = new List<System.Type>();
				List<InventoryItem> tempLoot = new List<InventoryItem>();
				
				LootData lootLoot = InfoCarrier.GetInfoCarrier().LootData;
				foreach(InventoryItem item in lootLoot.loot)
				{
					// Keeps the first item of each runtime type that is not already from the
					// locker, so several items of one type produce one button.
					if((item.ItemType & dragType) == dragType
					   && !item.FromLocker && !typeList.Contains(item.GetType()))
					{
						myLoot.Add(item, null);
						typeList.Add(item.GetType());
						tempLoot.Add(item);
					}
				}
				
				// Loot is laid out in rows of at most three. With five items, the first row uses
				// gaps = baseWidth / 4; after the third item, no becomes min(3, 2) = 2, gaps
				// becomes baseWidth / 3, and col becomes 1.
				int no = Mathf.Min(3, tempLoot.Count);
				float gaps = baseWidth / (no + 1f);
				int col = 0;
				int noAdded = 0;
				int lootButtonIterator = 0;

				for(int i = 0; i < lootButtons.Count; i++)
				{
					lootButtons[i].MoveOffScreen();
				}

				while(tempLoot.Count > 0)
				{
					noAdded++;
					// When there are more distinct items than buttons, a new button is created and
					// kept in lootButtons, so the list can grow beyond nine across refreshes.
					if(lootButtonIterator >= lootButtons.Count)
					{
						PrepOverlayButton overlayButton = PrepOverlayButton.CreateNew(PrepType.Prep);
						overlayButton.OverlayIcon = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(9216, 1f, 1f);
						AddChild(overlayButton);
						lootButtons.Add(overlayButton);
					}

					lootButtons[lootButtonIterator].ButtonEnabled = true;
					lootButtons[lootButtonIterator].OverlayIcon.Visible = true;
					lootButtons[lootButtonIterator].ChangeOverlayIcon(tempLoot[0].SpriteNumber, tempLoot[0].HueShift);
					// Subtracting half the button width centres each button on its gap point; each
					// row is raised by the button height plus 0.2.
					lootButtons[lootButtonIterator].transform.localPosition =  
						new Vector3(gaps * noAdded - lootButtons[lootButtonIterator].Width / 2f, 
						            col * (lootButtons[lootButtonIterator].Height + 0.2f) + 0.2f, -0.2f);
					lootButtons[lootButtonIterator].AddEvent(InputEventType.MouseDrag, 
					                                         typeof(DragLockerableItemEvent), new object[] {tempLoot[0], lootButtons[lootButtonIterator]});
					lootButtons[lootButtonIterator].ToolTip = "Drag to a slot to\nlocker this item";
					if(tempLoot[0] != null)
					{
						if(Controls.MouseMode)
						{
							// In mouse mode, hovering shows item details and leaving closes them.
							// In other modes a release shows the details and the drag tooltip is
							// cleared.
							lootButtons[lootButtonIterator].AddEvent(InputEventType.MouseOver, typeof(PrepItemDetailShowEvent), new object[] {tempLoot[0].GetType(), this});
							lootButtons[lootButtonIterator].AddEvent(InputEventType.MouseOut, typeof(UIDestroySubPanelEvent), new object[]{this});
						}
						else
						{
							lootButtons[lootButtonIterator].AddEvent(InputEventType.MouseRelease, typeof(PrepItemDetailShowEvent), new object[] {tempLoot[0].GetType(), this});
							lootButtons[lootButtonIterator].ToolTip = string.Empty;
						}
					}

					// Each placed button overwrites sizeIndicator, so after the loop it holds the
					// top of the last row.
					sizeIndicator = lootButtons[lootButtonIterator].transform.localPosition.y + lootButtons[lootButtonIterator].Height;
					tempLoot.RemoveAt(0);
					if(noAdded >= no)
					{
						no = Mathf.Min(3, tempLoot.Count);
						gaps = baseWidth / (no + 1f);
						col++;
						noAdded = 0;
					}
					lootButtonIterator++;
				}

				prepText.Text = textManager.GetText("AdventurersGuild_LockerPanel_Header");
				// The header text sits 0.5 above the loot grid plus its own height, and becomes
				// the new base height for the slot rows.
				prepText.transform.localPosition = new Vector3(Width / 2f - prepText.Width / 2f, sizeIndicator + 0.5f + prepText.Height, -0.1f);
				sizeIndicator = prepText.transform.localPosition.y;
				if(interestIndicator != null)
				{
					interestIndicator.transform.localPosition = new Vector3(0.2f, Height - 1f, -0.2f);
				}
			}
			#endregion
		}

		titleText.Text = panelName;
		// Row sizes for one to nine slots. The fourth zero entry keeps slotRows[rowNo] in range
		// after the last row is filled; for example, with nine slots rowNo reaches 3. For any
		// other slot count every row is zero.
		int[] slotRows = {0,0,0,0};
		int slotCount = parentPanel.Building.Slots.Count;

		#region PlaceSlots
		switch(slotCount) 
		{
		case 1:
			slotRows[0] = 1;
			break;
		case 2:
			slotRows[0] = 2;
			break;
		case 3:
			slotRows[0] = 2;
			slotRows[1] = 1;
			break;
		case 4:
			slotRows[0] = 2;
			slotRows[1] = 2;
			break;
		case 5:
			slotRows[0] = 3;
			slotRows[1] = 2;
			break;
		case 6:
			slotRows[0] = 3;
			slotRows[1] = 3;
			break;
		case 7:
			slotRows[0] = 2;
			slotRows[1] = 3;
			slotRows[2] = 2;
			break;
		case 8:
			slotRows[0] = 3;
			slotRows[1] = 3;
			slotRows[2] = 2;
			break;
		case 9:
			slotRows[0] = 3;
			slotRows[1] = 3;
			slotRows[2] = 3;
			break;
		}
		int noPlaced = 0;
		int rowNo = 0;
		float verticalPosition = 0.3f + sizeIndicator;
		// Slots in a row are spaced evenly. With three slots in a row, widthUsed is baseWidth / 4,
		// and the buttons are centred at one, two and three quarters of the width.
		float widthUsed = baseWidth / (slotRows[0] + 1);

		int slotButtonIter = 0;

		foreach(BuildingSlot buildSlot in parentPanel.Building.Slots)
		{
			noPlaced ++;
			int spriteNo = buildSlot.GetSpriteNumber();
			if(spriteNo > -1)
			{
				slotButtons[slotButtonIter].ChangeOverlayIcon(spriteNo, buildSlot.GetHueShift());
			}

			slotButtons[slotButtonIter].transform.localPosition = new Vector3((widthUsed * noPlaced) - slotButtons[slotButtonIter].Width / 2f, 
			                                                                  verticalPosition, -0.2f);
			slotButtons[slotButtonIter].Visible = true;
			// When a row is full, the next row starts 1.5 higher and is re-spaced for its own
			// count. Case 7, for example, places rows of 2, 3 and 2.
			if(noPlaced >= slotRows[rowNo]) 
			{
				rowNo++;
				noPlaced = 0;
				verticalPosition = verticalPosition + 1.5f;
				widthUsed = baseWidth / (slotRows[rowNo] + 1);
			}

			slotButtons[slotButtonIter].AddEvent(InputEventType.MouseDragRelease, typeof(DragSlotReleaseEvent), 
			                                     new object[] {buildSlot, parentPanel.Building, this});

			if(buildSlot.Item != null)
			{
				if(Controls.MouseMode)
				{
					slotButtons[slotButtonIter].AddEvent(InputEventType.MouseOver, typeof(PrepItemDetailShowEvent), new object[] {buildSlot.Item.GetType(), this});
					slotButtons[slotButtonIter].AddEvent(InputEventType.MouseOut, typeof(UIDestroySubPanelEvent), new object[]{this});
				}
				else
				{
					slotButtons[slotButtonIter].AddEvent(InputEventType.MouseRelease, typeof(PrepItemDetailShowEvent), new object[] {buildSlot.Item.GetType(), this});
				}
			}

			// Tracks the highest slot row, so the header can be placed above all slots.
			if(slotButtons[slotButtonIter].transform.localPosition.y > sizeIndicator)
			{
				sizeIndicator = slotButtons[slotButtonIter].transform.localPosition.y;
			}
			slotButtonIter++;
		}

		// Splits the sprite number into its sheet base and its image index within 1024. For
		// example, 51208 gives sheet 51200 and image 8, and 51200 gives image 0.
		int sheetNo = spriteSheetNo - (spriteSheetNo % 1024);
		int imageNo = spriteSheetNo % 1024;
		SpriteSheet sheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(sheetNo);
		sheet.ChangeSpriteTo(headerSprite, imageNo);
		// The header sits above the top slot row by the height of the last slot button plus 0.4,
		// and the title overlaps the header's top by 7/30.
		headerSprite.transform.localPosition = new Vector3(Width / 2f - headerSprite.Width / 2f, 
		                                                   sizeIndicator + slotButtons[slotButtons.Count - 1].Height + 0.4f, -0.1f);
		titleText.transform.localPosition = new Vector3(Width / 2f - titleText.Width / 2f, 
		                                                headerSprite.transform.localPosition.y + headerSprite.Height - 
		                                                (7f / 30f), -0.15f);

		// The background height reaches 0.3 above the title, so the panel grows with the number of
		// loot rows and slot rows.
		SpriteBase panelBackground = SpriteLoader.GetSpriteLoader().CreatePaperSprite(baseWidth, titleText.transform.localPosition.y + 0.3f, 1);
		SetBackground(panelBackground);
		#endregion
		

		base.RefreshPanel();


		int count = 0;
		#region add slots
		// This second pass walks the slots in the same order as the layout loop, so count matches
		// the button each slot was placed on.
		foreach(BuildingSlot buildSlot in parentPanel.Building.Slots)
		{
			// The old icon is destroyed before a new one is made from the slot's sprite path or
			// number. A slot with neither keeps no icon.
			if(slotButtons[count].OverlayIcon != null)
			{
				slotButtons[count].OverlayIcon.Destroy();
			}

			if(buildSlot.GetSpritePath().Length > 0)
			{
				SpriteBase overlayImage = SpriteLoader.GetSpriteLoader().CreateSprite(buildSlot.GetSpritePath(), 30, 30, 1f, 1f);
				slotButtons[count].OverlayIcon = overlayImage;

			}
			else if(buildSlot.GetSpriteNumber() > -1)
			{
				SpriteBase overlayImage = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(buildSlot.GetSpriteNumber(), 1f, 1f, buildSlot.GetHueShift());
				slotButtons[count].OverlayIcon = overlayImage;
				slotButtons[count].OverlayIcon.ChangeSpriteTo(buildSlot.GetSpriteNumber(), buildSlot.GetHueShift());
			}

			slotButtons[count].greyedOut = false;
			slotButtons[count].LookEnabled();
			// The greyed state is reset on every refresh and set again only for faded slots,
			// because buttons are reused between buildings.
			if(buildSlot.faded)
			{
				slotButtons[count].greyedOut = true;
				slotButtons[count].LookDisabled();
			}

			// The tooltip prefix changes when the slot cost plus the kingdom's preparation cost is
			// more than its gold; both forms show the slot cost.
			if(buildSlot.Cost + KingdomManager.kingdom.PreparationCost > KingdomManager.kingdom.Gold)
			{
				slotButtons[count].ToolTip = buildSlot.ListText + "\n!#a#!" + 
					TextManager.getTextManager().GetText("Kingdom_prepcost_display") + "" + buildSlot.Cost + "\n!#m#!" + buildSlot.ToolTip;
			}
			else
			{
				slotButtons[count].ToolTip = buildSlot.ListText + "\n!#y#!" + TextManager.getTextManager().GetText("Kingdom_prepcost_display") 
					+ "" + buildSlot.Cost + "\n!#m#!" + buildSlot.ToolTip;
			}

			// In touch mode the built tooltip moves into a release event and the hover tooltip is
			// cleared. Any earlier handler of that event type is removed before the new one is
			// added.
			if(Controls.TouchMode)
			{
				slotButtons[count].RemoveEvent(InputEventType.MouseRelease, typeof(PrepTooltipDetailShowEvent));
				slotButtons[count].AddEvent(InputEventType.MouseRelease, typeof(PrepTooltipDetailShowEvent), new object[] {slotButtons[count].ToolTip, this});
				slotButtons[count].ToolTip = string.Empty;
			}

			if(buildSlot.Item != null)
			{
				if(Controls.MouseMode)
				{
					slotButtons[count].RemoveEvent(InputEventType.MouseOver, typeof(PrepItemDetailShowEvent));
					slotButtons[count].AddEvent(InputEventType.MouseOver, typeof(PrepItemDetailShowEvent), new object[] {buildSlot.Item.GetType(), this});
					slotButtons[count].ToolTip = string.Empty;
				}
				else
				{
					slotButtons[count].RemoveEvent(InputEventType.MouseRelease, typeof(PrepItemDetailShowEvent));
					slotButtons[count].AddEvent(InputEventType.MouseRelease, typeof(PrepItemDetailShowEvent), new object[] {buildSlot.Item.GetType(), this});
					slotButtons[count].ToolTip = string.Empty;
				}
			}
			// In mouse mode a release clicks the slot. In other modes only reclaim slots get a
			// release handler, which opens item details with a reclaim action that carries the
			// ClickSlotEvent and its arguments.
			if(Controls.MouseMode)
			{
				slotButtons[count].RemoveEvent(InputEventType.MouseRelease, typeof(ClickSlotEvent));
				slotButtons[count].AddEvent(InputEventType.MouseRelease, typeof(ClickSlotEvent), new object[] {buildSlot, parentPanel.Building, this});
			}
			else if(buildSlot.GetType() == typeof(LockerSlot_reclaim))
			{
				slotButtons[count].RemoveEvent(InputEventType.MouseRelease, typeof(PrepItemDetailShowEvent));
				slotButtons[count].AddEvent(InputEventType.MouseRelease, typeof(PrepItemDetailShowEvent), 
				                            new object[] {buildSlot.Item.GetType(), "reclaim", typeof(ClickSlotEvent), new object[] {buildSlot, parentPanel.Building, this}, this});
			}
			count++;
		}
		#endregion

		// Positions are normalised again here because the title, header and header text were all
		// moved during this refresh.
		titleText.NormalisePosition();
		if(prepText != null)
		{
			prepText.NormalisePosition();
		}
		headerSprite.NormalisePosition();
	}
}
