using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The character sheet tab of the dungeon screen: the player's inventory slots as item buttons,
/// five to a row, on a paper background. It is always the first panel of the stack.
/// </summary>
public class PlayerInventoryPanel : InfoPanelBase {
	protected const int SlotsPerRow = 5;
	protected const float SlotSize = 1.2f;

	protected PlayerObject player;
	protected bool usable;
	protected TextMeshBase title;
	protected List<InventoryItemButton> slotButtons = new List<InventoryItemButton>();

	public PlayerInventoryPanel() : base() {}

	public static PlayerInventoryPanel CreateNew(PlayerObject _player, bool _usable) {
		PlayerInventoryPanel panel = new GameObject("PlayerInventoryPanel").AddComponent<PlayerInventoryPanel>();
		panel.player = _player;
		panel.usable = _usable;
		panel.PopulatePanel();
		panel.RefreshPanel();
		return panel;
	}

	protected override void PopulatePanel() {
		Inventory inventory = player.Inventory;
		int rows = (inventory.NumSlots + SlotsPerRow - 1) / SlotsPerRow;
		float panelWidth = SlotsPerRow * SlotSize + 1.2f;
		float panelHeight = rows * SlotSize + 2f;
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(panelWidth, panelHeight, 1));

		title = TextMeshBase.CreateNew("fonts/PortCred_20", Color.black);
		title.Text = "Inventory";
		AddChild(title);
		title.LocalPosition = new Vector3((Width - title.Width) / 2f, Height - 0.3f, -0.1f);

		for (int i = 0; i < inventory.NumSlots; i++) {
			InventoryItemButton button = InventoryItemButton.CreateNew(inventory.GetSlot(i), usable);
			AddChild(button);
			button.LocalPosition = new Vector3(0.6f + (i % SlotsPerRow) * SlotSize, Height - 1.4f - (i / SlotsPerRow + 1) * SlotSize, -0.2f);
			slotButtons.Add(button);
		}
	}

	/// <summary>
	/// Tutorial hint: a glowing trail from the item of this type toward the conversion spot.
	/// </summary>
	public void ShowConversionGlowTrail(Type _itemType) {
		player.Inventory.AddGlowingItem(_itemType);
		player.Inventory.SetConversionBarGlow(true);
		RefreshPanel();
	}
}
