using System;
using UnityEngine;

/// <summary>
/// Seal used on an inventory item to squeeze it into less room.
/// </summary>
public class CompressionSealItem : InventoryItem
{
    public CompressionSealItem ()
        : base(5, 15, TextManager.getTextManager().GetText("InvItemName_CompressionSeal"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CompressionSeal");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CompressionSeal");
        this.SetAllSpriteNumbers(9270);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    public override void UseItem () {
        throw new NotImplementedException("J41");
    }
}
