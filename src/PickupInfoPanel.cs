using UnityEngine;

/// <summary>
/// The tab of what lies where the player stands: an item is taken, a shop's item bought, stairs
/// taken down when the player interacts. It goes when the player moves.
/// </summary>
public class PickupInfoPanel : InfoPanelBase {
	protected PickupBase pickup;

	public PickupInfoPanel() : base() {}

	public static PickupInfoPanel CreateNew(PickupBase _pickup) {
		PickupInfoPanel panel = new GameObject("PickupInfoPanel").AddComponent<PickupInfoPanel>();
		panel.pickup = _pickup;
		panel.RemoveOn = RemoveOnEnum.MoveEvent;
		panel.PopulatePanel();
		return panel;
	}

	protected override void PopulatePanel() {
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(6.6666665f, 3f, 1));
		TextMeshBase text = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		AddChild(text);
		text.LocalPosition = new Vector3(0.4f, Height - 0.3f, -0.1f);
		PickupInteraction item = pickup as PickupInteraction;
		ShopInteraction shop = pickup as ShopInteraction;
		if (item != null)
			text.Text = item.item.Name;
		else if (shop != null)
			text.Text = shop.item.Name + ": " + shop.price + " gold";
	}

	public override void PlayerInteract() {
		base.PlayerInteract();
		if (pickup is PickupInteraction)
			EventManager.AddEvent(new ItemPickupEvent(((PickupInteraction)pickup).item, (PickupInteraction)pickup));
		else if (pickup is ShopInteraction)
			EventManager.AddEvent(new ShopPickupEvent((ShopInteraction)pickup));
		else if (pickup is DungeonStairsInteraction)
			EventManager.AddEvent(new DungeonStairsEvent((DungeonStairsInteraction)pickup));
	}
}
