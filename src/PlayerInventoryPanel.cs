using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The character sheet tab of the dungeon screen: the player's inventory slots as item buttons,
/// one to a row, and the conversion bar items are dragged onto, on a paper background. It is
/// always the first panel of the stack.
/// </summary>
public class PlayerInventoryPanel : InfoPanelBase {
	protected const float SlotSize = 1.2f;

	protected PlayerObject player;
	protected bool usable;
	protected TextMeshBase title;
	protected SpriteBase conversionBar;
	protected TextMeshBase conversionText;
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
		float panelWidth = 7.6f;
		float panelHeight = inventory.NumSlots * SlotSize + 2.6f;
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(panelWidth, panelHeight, 1));

		title = TextMeshBase.CreateNew("fonts/PortCred_20", Color.black);
		title.Text = "Inventory";
		AddChild(title);
		title.LocalPosition = new Vector3((Width - title.Width) / 2f, Height - 0.3f, -0.1f);

		for (int i = 0; i < inventory.NumSlots; i++) {
			InventoryItemButton button = InventoryItemButton.CreateNew(inventory.GetSlot(i), usable);
			AddChild(button);
			button.LocalPosition = new Vector3(0.4f, Height - 1.4f - (i + 1) * SlotSize, -0.2f);
			slotButtons.Add(button);
		}

		conversionBar = SpriteLoader.GetSpriteLoader().CreateSprite("textures/fog", 20, 20, Width - 0.8f, 0.8f);
		conversionBar.name = "ConversionBar";
		AddChild(conversionBar);
		conversionBar.LocalPosition = new Vector3(0.4f, 0.4f, -0.2f);
		conversionText = TextMeshBase.CreateNew("fonts/Arial 24", Color.black);
		AddChild(conversionText);
	}

	/// <summary>
	/// Each slot's button shows what the slot now holds; the bar shows how full it is.
	/// </summary>
	public override void RefreshPanel() {
		foreach (InventoryItemButton button in slotButtons) {
			button.RefreshButton(button.InventorySlot);
		}
		conversionText.Text = player.ConversionPoints + " / " + ConversionHandler.conversionMax;
		conversionText.LocalPosition = new Vector3((Width - conversionText.Width) / 2f, 0.4f + conversionText.Height, -0.3f);
		base.RefreshPanel();
	}

	/// <summary>
	/// Whether a point on the screen lies on the conversion bar of this panel while it shows.
	/// </summary>
	public bool IsOverConversionBar(Vector2 _point) {
		Vector3 pos = conversionBar.transform.position;
		return Visible && new Rect(pos.x, pos.y, conversionBar.Width, conversionBar.Height).Contains(_point);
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
