using System;
using UnityEngine;

/// <summary>
/// Seal used on a revealed wall to turn it into gold.
/// </summary>
public class TransmutationSealItem : InventoryItem
{
    public TransmutationSealItem ()
        : base(5, 15, TextManager.getTextManager().GetText("InvItemName_TransmutationSeal"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TransmutationSeal");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TransmutationSeal");
        this.SetAllSpriteNumbers(9271);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Wall | InventoryItemUseInfo.Targeted;
    }

    public override void UseItem () {
        throw new NotImplementedException("J56");
    }
}
