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
        // One charge worth the full value, drunk by the player or dragged onto a target.
        this.usable = true;
        this.Charges = 1;
        this.ConvertPerCharge = true;
        this.valuePerCharge = this.val;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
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

    /// <summary>
    /// Ends a potion's own UseItem after its charge and effect: the quaff sound, then the announcement above.
    /// </summary>
    protected void FinishQuaff () {
        EventManager.AddEvent(new AudioPotionQuaffEvent(0f));
        EventManager.AddEvent(new QuaffAnyPotionEvent(owner, this));
        base.UseItem();
    }
}
