using UnityEngine;

/// <summary>
/// Drinking it makes the next melee strike a crushing blow.
/// </summary>
public class CrushingPotionItem : PotionBaseItem
{
    public CrushingPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_CrushingPotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CrushingPotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CrushingPotion");
        this.SetAllSpriteNumbers(17414);

        this.usable = true;
        this.Charges = 1;
        this.ConvertPerCharge = true;
        this.valuePerCharge = this.val;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override void UseItem () {
        this.SpendCharge();

        EventManager.AddHandler(new PlayerCrushingBlowHandler());
        EventManager.AddEvent(new AudioPotionQuaffEvent(0f));

        base.UseItem();
    }
}
