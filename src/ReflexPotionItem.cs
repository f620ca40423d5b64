using UnityEngine;

/// <summary>
/// Drinking it adds 10% dodge and rolls the dodge at once, so the next attack can be seen coming.
/// </summary>
public class ReflexPotionItem : PotionBaseItem
{
    public ReflexPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_ReflexPotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.Lockerable)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ReflexPotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ReflexPotion");
        this.SetAllSpriteNumbers(17412);
    }

    public override void UseItem () {
        this.SpendCharge();
        EventManager.AddHandler(new DodgePotionHandler(10, true));
        this.FinishQuaff();
    }
}
