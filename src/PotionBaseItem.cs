using UnityEngine;

/// <summary>
/// Base for drinkable items. Every quaff is announced with QuaffAnyPotionEvent, which class and
/// item handlers (Chemist, Alchemist's Scroll) listen for.
/// </summary>
public class PotionBaseItem : InventoryItem
{
    public PotionBaseItem (int _value, int _conversionValue, string _name, string _spriteName, InventoryItemType _itemType)
        : base(_value, _conversionValue, _name, _spriteName, _itemType)
    {
    }

    /// <summary>
    /// Uses up one charge and its share of the value; the last charge removes the potion.
    /// </summary>
    protected void SpendCharge () {
        this.Charges--;
        this.Value -= this.valuePerCharge;
        if (this.Value < 0)
            this.Value = 0;
        if (this.Charges <= 0)
            EventManager.AddEvent(new InventoryRemoveItemEvent(owner, this));
    }

    public override void UseItem () {
        EventManager.AddEvent(new QuaffAnyPotionEvent(owner, this));
        base.UseItem();
    }
}
