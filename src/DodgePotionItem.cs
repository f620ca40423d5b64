/*
 * A drinkable potion whose texts come from the DodgePotion keys. Using it spends a charge,
 * registers a DodgePotionHandler built with 20, then finishes the drink.
 */
using UnityEngine;

/// <summary>
/// Quicksilver: drinking it adds 20% dodge until the player next dodges.
/// </summary>
public class DodgePotionItem : PotionBaseItem
{
    public DodgePotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_DodgePotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DodgePotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DodgePotion");
        this.SetAllSpriteNumbers(17411);
    }

    public override void UseItem () {
        this.SpendCharge();
        // A new handler is added on each use, so every drink registers its own.
        EventManager.AddHandler(new DodgePotionHandler(20, false));
        this.FinishQuaff();
    }
}
