/*
 * A potion that, once drunk, spends a charge and registers a DamageToManaHandler with the event
 * manager before the quaff is finished.
 */
using UnityEngine;

/// <summary>
/// Drinking it turns the next melee damage taken into mana.
/// </summary>
public class DamageToManaPotionItem : PotionBaseItem
{
    public DamageToManaPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_DamageToManaPotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DamageToManaPotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DamageToManaPotion");
        this.SetAllSpriteNumbers(17413);
    }

    public override void UseItem () {
        this.SpendCharge();
        // Each drink registers its own new handler instance, so drinking twice adds two handlers.
        EventManager.AddHandler(new DamageToManaHandler());
        this.FinishQuaff();
    }
}
