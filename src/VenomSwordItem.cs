/*
 * Defines a sword that gives its holder a poison-stack strike effect with a count of 1. The
 * constructor sets its texts, sprite and flags, and the two inventory hooks add that effect to the
 * player and take it away again.
 */
using UnityEngine;

/// <summary>
/// Worn sword: strikes add a poison stack.
/// </summary>
public class VenomSwordItem : InventoryItem
{
    public VenomSwordItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_VenomSword"), "textures/Bang", InventoryItemType.Physical)
    {
        // The |= keeps the Physical flag from the base constructor and adds Lockerable to it.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_VenomSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_VenomSword");
        this.SetAllSpriteNumbers(9226);
        this.AddedEffects.AddEffect(typeof(PoisonStackStrikeEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PoisonStackStrikeEffect), new PoisonStackStrikeEffect(_player.Effects, 1));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Passes the same type and count of 1 as AddedToInventory, so change the two together.
        _player.Effects.RemoveEffectInstance(typeof(PoisonStackStrikeEffect), new PoisonStackStrikeEffect(_player.Effects, 1));
        base.RemovedFromInventory(_player);
    }
}
