/*
 * Builds an inventory slot button and keeps it in step with the slot's contents. CreateNew
 * assembles a frame with random sprite frames and an item info panel. It also adds, for each
 * possible item in a slot, a ghost button, an item sprite and a charge label with a dark
 * background, kept in parallel lists indexed by the item's position in the slot. RefreshButton
 * must run after creation and whenever the slot changes; it picks a single-item or bundled layout,
 * swaps the frame sprites and registers the input events for that layout. During a drag,
 * SetDraggedImage and SetDragPosition move a separate preview sprite, and Update returns it to its
 * resting spot once no drag is happening.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Diagnostics;
using System.Linq;

public class InventoryItemButton : ButtonBase
{
	protected InventoryItem item;
	protected InventorySlot slot;
	
	/// <summary>
	/// Preview sprite that follows the pointer while an item is dragged; otherwise it rests at
	/// (0.2, 0.2, 3).
	/// </summary>
	protected SpriteBase itemGraphic;
	/// <summary>
	/// These lists run in parallel: index i in each belongs to the item at index i of the slot's
	/// item list, and CreateNew fills each with InventorySlot.maximumSlotSize entries.
	/// </summary>
	protected List<SpriteBase> itemGraphics;
	protected List<SpriteBase> itemChargeBGs;
	protected List<TextMeshBase> itemChargeNums;
	protected List<ButtonBase> itemButtons;
	protected ItemInfoPanel itemInfo;
	/// <summary>
	/// When false, RefreshButton registers no click, use or drag events, so only the info and drop
	/// events remain.
	/// </summary>
	protected bool usable;
	
	/// <summary>
	/// Frame column from 0 to 2, chosen in CreateNew. The hover and clicked frames are 5 and 10
	/// further on, so a value of 2 gives frames 2, 7 and 12.
	/// </summary>
	protected int spriteIndex;
	protected int bgSpriteIndex = 3;
	
	public InventorySlot InventorySlot
	{
		get { return slot; }
	}
	
	public static InventoryItemButton CreateNew(InventorySlot _itemSlot, bool _usable)
	{
		GameObject buttonObject = new GameObject("InventoryItemButton");
		InventoryItemButton button = buttonObject.AddComponent(typeof(InventoryItemButton)) as InventoryItemButton;
		button.normalTexture = "textures/Fog";
		button.usable = _usable;
		
		button.spriteIndex = UnityEngine.Random.Range(0, 3);
		// Integer Random.Range excludes its upper bound, so this adds 0 or 1 and then 0, 5 or 10.
		// For example, draws of 1 and 2 give 3 + 1 + 10 = 14, and the possible values are 3, 4, 8,
		// 9, 13 and 14.
		button.bgSpriteIndex = 3 + UnityEngine.Random.Range(0, 2) + 5 * UnityEngine.Random.Range(0, 3);
		
		// Addition binds tighter than |, so the hover and clicked numbers are 10240 | (5 +
		// spriteIndex) and 10240 | (10 + spriteIndex). The 6 11/15 by 1 1/6 size matches the Width
		// and Height set below.
		SpriteBase _normalSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(10240 | button.spriteIndex, 6f + (11.0f / 15.0f), 1f + (1.0f / 6.0f));
		SpriteBase _mosSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(10240 | 5 + button.spriteIndex, 6f + (11.0f / 15.0f), 1f + (1.0f / 6.0f));
		SpriteBase _clickedSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(10240 | 10 + button.spriteIndex, 6f + (11.0f / 15.0f), 1f + (1.0f / 6.0f));
		
		button.SetSprites(_normalSprite, _mosSprite, _clickedSprite, null);
		button.Width = 6f + (11.0f / 15.0f);
		button.Height = 1f + (1.0f / 6.0f);
		
		// The input hook and the box collider go on the current frame sprite rather than the
		// button object, so clicks are caught within that sprite's bounds.
		ButtonAttach buttonAttach = button.currentSprite.gameObject.AddComponent(typeof(ButtonAttach)) as ButtonAttach;
		button.currentSprite.gameObject.AddComponent(typeof(BoxCollider));
		buttonAttach.Button = button;
		
		button.currentSprite.transform.localPosition = new Vector3(0f, 0f, 0f);
		
		button.slot = _itemSlot;
		// The info panel is half a unit narrower than the button and is placed slightly right and
		// up, in front of the frame at z -0.3.
		button.itemInfo = ItemInfoPanel.CreateNew(ItemInfoDisplayType.inventory, button.Width - 0.5f, button.Height, button.Height);
		button.AddChild(button.itemInfo);
		button.itemInfo.transform.localPosition = new Vector3(4f / 15f, 1f / 15f, -0.3f);
		
		button.itemButtons = new List<ButtonBase>();
		button.itemGraphics = new List<SpriteBase>();
		button.itemChargeBGs = new List<SpriteBase>();
		button.itemChargeNums = new List<TextMeshBase>();
		// Each slot position gets a ghost button, an item sprite and a charge label, spaced 1.2
		// units apart along x. The ghost button sits behind at z 1 and the item sprite in front at
		// z -0.3.
		for (int i=0; i < InventorySlot.maximumSlotSize; ++i)
		{
			GhostButton ghostButton = GhostButton.CreateNew(1f, 1f);
			button.itemButtons.Add(ghostButton);
			button.AddChild(ghostButton);
			ghostButton.transform.localPosition = new Vector3(0.4166667f + (i * 6f / 5f), 0.06673333f, 1f);
			ghostButton.PlaySounds = false;
			
			SpriteBase itemSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(9217, 1f, 1f);
			itemSprite.name = "Graphic Sprite";
			button.itemGraphics.Add(itemSprite);
			button.AddChild(itemSprite);
			itemSprite.transform.localPosition = new Vector3(0.4166667f + (i * 6f / 5f), 0.06673333f, -0.3f);
			
			// The charge text and its darkened background are children of the item sprite, so they
			// move with it. The text is raised by its own height and drawn in front of the
			// background.
			TextMeshBase numChargesBGText = TextMeshBase.CreateNew("fonts/Arial 24");
			itemSprite.AddChild(numChargesBGText);
			numChargesBGText.transform.localPosition = new Vector3(0f, 0f + numChargesBGText.Height, -0.1f);
			button.itemChargeNums.Add(numChargesBGText);
			
			SpriteBase numChargesBGSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/fog", 20, 20, 1f, 1f);
			numChargesBGSprite.name = "numChargesBG Sprite";
			itemSprite.AddChild(numChargesBGSprite);
			numChargesBGSprite.SetColor(new Color(0, 0, 0, 0.7f), 0f);
			numChargesBGSprite.transform.localPosition = new Vector3(0f, 0f, -0.05f);
			button.itemChargeBGs.Add(numChargesBGSprite);
		}
		
		button.itemGraphic = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(9217, 1f, 1f);
		button.itemGraphic.name = "Preview Image Sprite";
		button.AddChild(button.itemGraphic);
		button.itemGraphic.transform.localPosition = new Vector3(0.2f, 0.2f, 3f);
		
		button.PlaySounds = false;
		button.resetOnClear = false;
		
		return button;
	}
	
	//keep the preview image in its resting place while no drag is happening
	public override void Update()
	{
		if (itemGraphic != null && !ButtonAttach.DragIsHappening)
			itemGraphic.transform.localPosition = new Vector3(0.2f, 0.2f, 3f);
	}
	
	/// <summary>
	/// Refreshes the button to fit the items in an InventorySlot. Items can change,
	/// meaning a refresh will be necessary for proper representation
	/// </summary>
	public virtual void RefreshButton(InventorySlot _itemSlot)
	{
		// Clears the frame's handlers so that a repeat refresh doesn't leave events for the old
		// contents registered alongside the new ones.
		ClearAllEvents();
		// Sheet for the frame sprites; the bundled branch reuses this variable for each item's own
		// sheet.
		SpriteSheet itemSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(10240);
		
		// A slot holding at most one item is shown through the frame and the info panel, while
		// larger slots show each item as its own small sprite.
		if (_itemSlot.MaxItems <= 1)
		{
			InventoryItem tmpitem = _itemSlot.GetItem();
			
			// This layout uses none of the small per-item parts. Every ghost button is disabled
			// and pushed to z 1, and each item sprite is moved onto its ghost button's x,y and
			// hidden.
			for(int i=0; i < itemButtons.Count; ++i)
			{
				//hide the ghost buttons
				itemButtons[i].Visible = false;
				itemButtons[i].ButtonEnabled = false;
				Vector3 pos = itemButtons[i].transform.localPosition;
				pos.z = 1;
				itemButtons[i].transform.localPosition = pos;
				
				itemGraphics[i].transform.localPosition = new Vector3(itemButtons[i].transform.localPosition.x, itemButtons[i].transform.localPosition.y, 1);
				itemGraphics[i].Visible = false;
			}
			
			//if this slot is filled then show off the item
			if (tmpitem != null)
			{
				itemSheet.ChangeSpriteTo(normalSprite, spriteIndex);
				itemSheet.ChangeSpriteTo(mouseOverSprite, spriteIndex + 5);
				itemSheet.ChangeSpriteTo(clickedSprite, spriteIndex + 10);
				
				// With a mouse, release tries to use the item and hover fills the info panel.
				// Without one, release toggles the info panel and there is no use-on-release
				// event.
				if (Controls.MouseMode)
				{
					if (usable)
					{
						AddEvent(InputEventType.MouseClick, typeof(InventoryBeginClickItemEvent), this, _itemSlot, tmpitem);
						AddEvent(InputEventType.MouseRelease, typeof(InventoryTryUseItemEvent), _itemSlot, tmpitem);
						AddEvent(InputEventType.MouseDrag, typeof(InventoryDragItemEvent), this, _itemSlot, tmpitem);
						AddEvent(InputEventType.MouseDragAborted, typeof(InventoryDragReleaseAbortedEvent), this, _itemSlot, tmpitem);
					}
					//but only populate the info panel on a mouseover
					AddEvent(InputEventType.MouseOver, typeof(InventoryMouseOverItemEvent), _itemSlot, tmpitem);
					AddEvent(InputEventType.MouseOut, typeof(InventoryMouseExitItemEvent), _itemSlot, tmpitem);
				}
				else
				{
					if (usable)
					{
						AddEvent(InputEventType.MouseClick, typeof(InventoryBeginClickItemEvent), this, _itemSlot, tmpitem);
						AddEvent(InputEventType.MouseDrag, typeof(InventoryDragItemEvent), this, _itemSlot, tmpitem);
						AddEvent(InputEventType.MouseDragAborted, typeof(InventoryDragReleaseAbortedEvent), this, _itemSlot, tmpitem);
					}
					//but only populate the info panel on a mouseup
					AddEvent(InputEventType.MouseRelease, typeof(InventoryToggleInfoPanelEvent), true, _itemSlot, tmpitem);
				}
				//allow for a mouse drag to put things
				AddEvent(InputEventType.MouseDragRelease, typeof(InventoryDragReleaseEvent), this, _itemSlot);
				
				// Only the first charge background is collapsed here; the charge labels are left
				// as they are.
				itemChargeBGs[0].Width = 0f;
				itemChargeBGs[0].Height = 0f;
				
				// The info panel shows the item and is brought forward to z -0.3; the empty branch
				// sends it back to z 3.
				itemInfo.ChangeItem(tmpitem);
				itemInfo.transform.localPosition = new Vector3(itemInfo.transform.localPosition.x,
																itemInfo.transform.localPosition.y,
																-0.3f);
			}
			else //if the item is empty, then put something else in it
			{
				// An empty slot uses bgSpriteIndex for all three states, so hovering and clicking
				// leave its look unchanged. Its only event accepts dropped items.
				itemSheet.ChangeSpriteTo(normalSprite, bgSpriteIndex);
				itemSheet.ChangeSpriteTo(mouseOverSprite, bgSpriteIndex);
				itemSheet.ChangeSpriteTo(clickedSprite, bgSpriteIndex);
				AddEvent(InputEventType.MouseDragRelease, typeof(InventoryDragReleaseEvent), this, _itemSlot);
				
				for(int i=0; i < itemGraphics.Count; ++i)
				{
					itemGraphics[i].Visible = false;
					itemGraphics[i].transform.localPosition = new Vector3(itemGraphics[i].transform.localPosition.x,
																			itemGraphics[i].transform.localPosition.y,
																			3);
				}
				itemInfo.transform.localPosition = new Vector3(itemInfo.transform.localPosition.x,
																itemInfo.transform.localPosition.y,
																3);
			}
		}
		else //otherwise show off the bundled items
		{
			
			// The frame uses frame 18 in every state and the info panel is sent back to z 3, since
			// the items are shown individually.
			List<InventoryItem> inventoryItems = _itemSlot.GetAllItems();
			
			itemSheet.ChangeSpriteTo(normalSprite, 18);
			itemSheet.ChangeSpriteTo(mouseOverSprite, 18);
			itemSheet.ChangeSpriteTo(clickedSprite, 18);
			
			itemInfo.transform.localPosition = new Vector3(itemInfo.transform.localPosition.x,
															itemInfo.transform.localPosition.y,
															3);
			
			// Every slot position is reset first: hidden, handlers cleared and brought to z -0.3.
			// Positions beyond the item count stay hidden but enabled, so they still accept drops.
			for(int i=0; i < itemButtons.Count; ++i)
			{
				itemButtons[i].Visible = false;
				itemButtons[i].ClearAllEvents();
				Vector3 pos = itemButtons[i].transform.localPosition;
				pos.z = -0.3f;
				itemButtons[i].transform.localPosition = pos;
				itemGraphics[i].Visible = false;
				
				if (i < inventoryItems.Count)
				{
					itemButtons[i].Visible = false;
					itemButtons[i].ButtonEnabled = true;
					
					// & -1024 clears the low ten bits to give the sheet's number, and & 1023 keeps
					// those bits as the frame within it. For example, 2051 gives sheet 2048 and
					// frame 3.
					itemSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(inventoryItems[i].spriteNumber & -1024);
					itemGraphics[i].SetTexture(itemSheet.TextureName, inventoryItems[i].HueShift);
					itemSheet.ChangeSpriteTo(itemGraphics[i], inventoryItems[i].spriteNumber & 1023);
					itemGraphics[i].Visible = true;
					itemGraphics[i].transform.localPosition = new Vector3(itemGraphics[i].transform.localPosition.x,
																			itemGraphics[i].transform.localPosition.y,
																			-0.3f);
					
					itemButtons[i].ToolTip = "!#w#!" + inventoryItems[i].Name;
					if (inventoryItems[i].Explanation.Length > 0)
					{
						itemButtons[i].ToolTip += "\n" + inventoryItems[i].Explanation;
					}
					itemButtons[i].ToolTipVerticalDock = ToolTipVDock.Top;
					itemButtons[i].ToolTipHorizontalDock = ToolTipHDock.LeftIn;
					
					// The charge background starts behind at z 3. It is brought forward and sized
					// to the text only when the item has charges; with none, the label is emptied.
					itemChargeBGs[i].transform.localPosition = new Vector3(0f, 0f, 3f);
					if (inventoryItems[i].Charges > 0)
					{
						itemChargeNums[i].Text = "!#w#!" + inventoryItems[i].Charges;
						
						itemChargeNums[i].transform.localPosition = new Vector3(0f, 0f + itemChargeNums[i].Height, -0.1f);
						
						itemChargeBGs[i].Width = itemChargeNums[i].Width;
						itemChargeBGs[i].Height = itemChargeNums[i].Height;
						itemChargeBGs[i].transform.localPosition = new Vector3(0f, 0f, -0.05f);
					}
					else
					{
						itemChargeNums[i].Text = "";
					}
					
					
					// Click and drag events are added only for usable buttons, while the hover or
					// click-to-inspect events are added either way.
					if (usable)
					{
						itemButtons[i].AddEvent(InputEventType.MouseClick, typeof(InventoryBeginClickItemEvent), this, _itemSlot, inventoryItems[i]);
						itemButtons[i].AddEvent(InputEventType.MouseDrag, typeof(InventoryDragItemEvent), this, _itemSlot, inventoryItems[i]);
						itemButtons[i].AddEvent(InputEventType.MouseDragAborted, typeof(InventoryDragReleaseAbortedEvent), this, _itemSlot, inventoryItems[i]);
					}
					
					if (Controls.MouseMode)
					{
						if (usable)
						{
							itemButtons[i].AddEvent(InputEventType.MouseRelease, typeof(InventoryTryUseItemEvent), _itemSlot, inventoryItems[i]);
						}
						itemButtons[i].AddEvent(InputEventType.MouseOver, typeof(InventoryMouseOverItemEvent), _itemSlot, inventoryItems[i]);
						itemButtons[i].AddEvent(InputEventType.MouseOut, typeof(InventoryMouseExitItemEvent), _itemSlot, inventoryItems[i]);
					}
					else
					{
						itemButtons[i].AddEvent(InputEventType.MouseClick, typeof(InventoryToggleInfoPanelEvent), true, _itemSlot, inventoryItems[i]);
					}
					
					// Inside this loop i is below the item count, so this test passes whenever the
					// slot isn't over capacity. The same test after the loop gives the frame its
					// drop event.
					if (inventoryItems.Count <= _itemSlot.MaxItems)
					{
						itemButtons[i].AddEvent(InputEventType.MouseDragRelease, typeof(InventoryDragReleaseEvent), this, _itemSlot);
					}
				}
				else
				{
					itemButtons[i].ButtonEnabled = true;
					
					itemButtons[i].Visible = false;
					
					itemButtons[i].ToolTip = string.Empty;
					
					itemGraphics[i].transform.localPosition = new Vector3(itemGraphics[i].transform.localPosition.x,
																			itemGraphics[i].transform.localPosition.y,
																			3);
					itemGraphics[i].Visible = false;
					
					itemButtons[i].AddEvent(InputEventType.MouseDragRelease, typeof(InventoryDragReleaseEvent), this, _itemSlot);
				}
			}
			if (inventoryItems.Count <= _itemSlot.MaxItems)
			{
				AddEvent(InputEventType.MouseDragRelease, typeof(InventoryDragReleaseEvent), this, _itemSlot);
			}
		}
	}
	
	public void SetDraggedImage(InventorySlot _itemSlot, InventoryItem _item)
	{
		// Does nothing when an argument is missing, when the graphics list is absent or empty, or
		// when the slot isn't this button's own.
		if (_itemSlot == null) return;
		if (_item == null) return;
		if (itemGraphics == null) return;
		if (itemGraphics.Count == 0) return;
		
		if (slot == _itemSlot)
		{
			// For a single slot, the item's sheet and frame are copied onto the preview sprite and
			// the info panel's graphic is hidden, so the image appears only at the drag position.
			if (_itemSlot.MaxItems == 1)
			{
				SpriteSheet itemSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(_item.spriteNumber & -1024);
				itemGraphic.SetTexture(itemSheet.TextureName, _item.HueShift);
				itemSheet.ChangeSpriteTo(itemGraphic, _item.SpriteNumber & 1023);
				itemInfo.ItemGraphic.Visible = false;
			}
			else
			{
				List<InventoryItem> inventoryItems = _itemSlot.GetAllItems();
				if (inventoryItems == null) return;
				
				// In a bundled slot, the item's index picks which small sprite to hide while its
				// image follows the pointer. An item not found in the slot is logged and recorded
				// as a warning stat instead.
				if (inventoryItems.Contains(_item))
				{
					int itemNum = inventoryItems.IndexOf(_item);
					string filename = SpriteLoader.GetSpriteLoader().GetPathFromSpriteNumber(inventoryItems[itemNum].spriteNumber);
					int spriteSheetNum = (inventoryItems[itemNum].spriteNumber & -1024);
					SpriteSheet itemSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(spriteSheetNum);
					itemGraphic.SetTexture(filename, inventoryItems[itemNum].HueShift);
					itemSheet.ChangeSpriteTo(itemGraphic, inventoryItems[itemNum].spriteNumber & 1023);
					itemGraphics[itemNum].Visible = false;
				}
				else
				{
					UnityEngine.Debug.Log("Trying to drag an item that does not exist in the inventory...");
					EventManager.AddEvent(new SaveStatEvent("Warning", "Trying to drag " + _item.ToString() + " that does not exist in this inventory slot!"));
				}
			}
		}
	}
	
	public void SetDragPosition(Vector3 _dragPosition)
	{
		// Places the preview in world space, shifted half a unit left and down from the drag
		// position, which is half of the 1-by-1 size it was created with.
		if (itemGraphic != null)
			itemGraphic.transform.position = _dragPosition + new Vector3(-0.5f, -0.5f, 0f);
		else
			UnityEngine.Debug.Log("ItemGraphic does not exist...");
	}
	
	public void StopDragging()
	{
		// Ends the drag through the shared ButtonAttach state that Update checks before resetting
		// the preview.
		ButtonAttach.ForceEndDragState();
	}
	
	public override void MouseUp ()
	{
		base.MouseUp ();
		
		//if we just finished driving the glyph characters, then unclick this and the glyph driver
		GlyphClickHandler glyphHandler = EventManager.GetHandlerByType<GlyphClickHandler>();
		if (glyphHandler != null)
		{
			glyphHandler.RemoveHandler();
			ClearAllEvents();
			EventManager.AddEvent(new UIClearGridSelectorEvent());
		}
	}
	
	//glow the inventory item so it becomes very recognizable to the player
	public override void SetGlow(bool _glow)
	{
		if (_glow)
		{
			// The glow is created only once, half a unit narrower than the button and shifted a
			// quarter unit right, in front at z -0.1.
			if (glow == null)
			{
				glow = AnimTutorialHighlight.CreateNew(Width - 0.5f, Height);
				AddChild(glow);
				glow.transform.localPosition = new Vector3(0.25f, 0f, -0.1f);
			}
		}
		else if (glow != null)
		{
			glow.Destroy();
		}
	}
	
	//assumes that it already exists in this button's inventory slot
	public void SetUsability(InventoryItem _item, bool _usable)
	{
		// Single slots tint the info panel's graphic, while bundled slots tint the small sprite at
		// the item's index. White restores the look and gray marks the item unusable; the item's
		// hue shift is kept either way.
		if (slot.MaxItems <= 1)
		{
			//gray out the image to reflect that this item is not usable
			if (_usable)
			{
				itemInfo.ItemGraphic.SetColor(Color.white, _item.HueShift);
			}
			else
			{
				itemInfo.ItemGraphic.SetColor(Color.gray, _item.HueShift);
			}
		}
		else
		{
			//same thing here
			List<InventoryItem> inventoryItems = slot.GetAllItems();
			// Items are matched by reference, and the index found also selects the small sprite to
			// tint.
			for (int i=0; i < inventoryItems.Count; ++i)
			{
				if (inventoryItems[i] == _item)
				{
					if (itemGraphics[i] != null)
					{
						if (_usable)
						{
							itemGraphics[i].SetColor(Color.white, _item.HueShift);
						}
						else
						{
							itemGraphics[i].SetColor(Color.gray, _item.HueShift);
						}
					}
				}
			}
		}
	}
}
