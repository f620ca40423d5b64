/// <summary>
/// A chest holding an item, opened from its panel.
/// </summary>
public class ChestInteraction : PickupBase
{
	public InventoryItem item;

	public ChestInteraction(InventoryItem _item, int _spriteNumber)
		: base(typeof(UIAddChestPanel), _spriteNumber)
	{
		item = _item;
	}

	public override InfoPanelBase CreateInfoPanel()
	{
		return ChestInfoPanel.CreateNew(this);
	}
}
