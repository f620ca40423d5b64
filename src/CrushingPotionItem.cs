/*
 * A potion that, once drunk, spends a charge and registers a PlayerCrushingBlowHandler with the
 * event manager before the quaff is finished.
 */
using UnityEngine;

/// <summary>
/// Drinking it makes the next melee strike a crushing blow.
/// </summary>
public class CrushingPotionItem : PotionBaseItem
{
    public CrushingPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_CrushingPotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CrushingPotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CrushingPotion");
        this.SetAllSpriteNumbers(17414);
    }

    public override void UseItem () {
        this.SpendCharge();
        // Each drink registers its own new handler instance, so drinking twice adds two handlers.
        EventManager.AddHandler(new PlayerCrushingBlowHandler());
        this.FinishQuaff();
    }
}
