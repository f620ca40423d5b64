using UnityEngine;

/// <summary>
/// Drinking it pours all current mana, plus the player's level, into base damage for the next strike.
/// </summary>
public class StrengthPotionItem : PotionBaseItem
{
    public StrengthPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_StrengthPotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_StrengthPotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_StrengthPotion");
        this.SetAllSpriteNumbers(17415);
    }

    public override void UseItem () {
        this.SpendCharge();
        EventManager.AddHandler(new ManaStrengthHandler());
        this.FinishQuaff();
    }
}
