using System;
using UnityEngine;

/// <summary>
/// Seal used on a shop to bring its item to the player.
/// </summary>
public class TranslocationSealItem : InventoryItem
{
    public TranslocationSealItem ()
        : base(5, 15, TextManager.getTextManager().GetText("InvItemName_TranslocationSeal"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TranslocationSeal");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TranslocationSeal");
        this.SetAllSpriteNumbers(9272);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Targeted;
    }

    public override void UseItem () {
        throw new NotImplementedException("J40");
    }
}
