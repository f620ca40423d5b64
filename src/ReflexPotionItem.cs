using UnityEngine;

/// <summary>
/// Drinking it adds 10% dodge and rolls the dodge at once, so the next attack can be seen coming.
/// </summary>
public class ReflexPotionItem : PotionBaseItem
{
    public ReflexPotionItem () 
        : base(10, 10, TextManager.getTextManager().GetText("InvItemName_ReflexPotion"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ReflexPotion");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ReflexPotion");
        this.SetAllSpriteNumbers(17412);

        this.usable = true;
        this.Charges = 1;
        this.ConvertPerCharge = true;
        this.valuePerCharge = this.val;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override void UseItem () {
        this.SpendCharge();

        EventManager.AddHandler(new DodgePotionHandler(10, true));
        EventManager.AddEvent(new AudioPotionQuaffEvent(0f));

        base.UseItem();
    }
}
