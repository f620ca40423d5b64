using UnityEngine;

/// <summary>
/// The tutorial's conversion item: it is worth nothing in the shop, only when converted.
/// </summary>
public class SensationStoneItem : InventoryItem
{
    public SensationStoneItem ()
        : base(0, 30, TextManager.getTextManager().GetText("InvItemName_SensationStone"), "textures/Bang", InventoryItemType.Physical)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_SensationStone");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_SensationStone");
        this.SetAllSpriteNumbers(9268);
    }
}
