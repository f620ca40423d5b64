/*
 * A lockerable physical item that gives its holder a life-steal effect with a count of 1 while it
 * is held. Adding the item to an inventory adds an effect instance to the player, and removing the
 * item removes an instance built the same way.
 */
using UnityEngine;

/// <summary>
/// Worn sigil: one stack of life steal.
/// </summary>
public class BloodySigilItem : InventoryItem
{
    public BloodySigilItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_BloodySigil"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_BloodySigil");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_BloodySigil");
        this.SetAllSpriteNumbers(9218);
        // Records the effect type on the item itself; the instance on the player is added
        // separately in AddedToInventory.
        this.AddedEffects.AddEffect(typeof(PlayerLifeStealEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(_player.Effects, 1));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Removal passes a new instance with the same type and count of 1, matching the one that
        // was added.
        _player.Effects.RemoveEffectInstance(typeof(PlayerLifeStealEffect), new PlayerLifeStealEffect(_player.Effects, 1));
        base.RemovedFromInventory(_player);
    }
}
