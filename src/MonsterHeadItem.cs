using UnityEngine;

/// <summary>
/// Base for the trophy heads enemies drop. They sell at the Taxidermist and take a trophy slot.
/// </summary>
public class MonsterHeadItem : InventoryItem
{
    public MonsterHeadItem (int _value, string _name, int _spriteNumber)
        : base(_value, _value, _name, "textures/Bang", InventoryItemType.Trophy | InventoryItemType.Dropped)
    {
        this.SetAllSpriteNumbers(_spriteNumber);
    }
}
