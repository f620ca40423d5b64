using UnityEngine;

/// <summary>
/// Picked up in the dragon-heart sub-dungeon; DragonHeartHandler spawns the dragon when it is taken and kills it when it is converted.
/// </summary>
public class DragonHeartItem : InventoryItem
{
    public DragonHeartItem ()
        : base(0, 60, TextManager.getTextManager().GetText("InvItemName_DragonHeart"), "textures/Bang", InventoryItemType.Physical)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DragonHeart");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DragonHeart");
        this.SetAllSpriteNumbers(9267);
    }
}
