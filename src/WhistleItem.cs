using System;
using UnityEngine;

/// <summary>
/// Wizard-Exe trade: blown to call the nearest enemy to the player.
/// </summary>
public class WhistleItem : InventoryItem
{
    public WhistleItem ()
        : base(0, 10, TextManager.getTextManager().GetText("InvItemName_Whistle"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_Whistle");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_Whistle");
        this.SetAllSpriteNumbers(9273);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Player;
    }

    public override void UseItem () {
        throw new NotImplementedException("J69");
    }
}
