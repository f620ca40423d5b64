/// <summary>
/// Item type bits beyond those of InventoryItemType, compared against ItemType as ints.
/// </summary>
public enum InventoryItemTypeEnum
{
    BlackSmithOrder = 256
}
