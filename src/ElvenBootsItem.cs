/*
 * Boots that, while carried, add a 10-point DodgeEffect to the player, merged into any dodge the
 * player already has; removing them separates an equal instance back out.
 */
using UnityEngine;

/// <summary>
/// Worn boots: 10% dodge.
/// </summary>
public class ElvenBootsItem : InventoryItem
{
    public ElvenBootsItem ()
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_ElvenBoots"), "textures/Bang", InventoryItemType.Physical)
    {
        // Or-ed in so the Physical type set by the base call is kept.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ElvenBoots");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ElvenBoots");
        this.SetAllSpriteNumbers(9244);
        this.AddedEffects.AddEffect(typeof(DodgeEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(DodgeEffect), new DodgeEffect(_player.Effects, 10));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // The effect stays listed unless Separate returns true.
        _player.Effects.RemoveEffectInstance(typeof(DodgeEffect), new DodgeEffect(_player.Effects, 10));
        base.RemovedFromInventory(_player);
    }
}
