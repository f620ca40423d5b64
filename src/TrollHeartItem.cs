/*
 * Defines a lockerable heart item that puts a FastRegenEffect instance on the player's effect
 * manager while it is carried. Adding attaches the instance, and removing asks the manager to drop
 * one of the same type.
 */
using UnityEngine;

/// <summary>
/// Carried heart: fast health regeneration.
/// </summary>
public class TrollHeartItem : InventoryItem
{
    public TrollHeartItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_TrollHeart"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TrollHeart");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TrollHeart");
        this.SetAllSpriteNumbers(9220);
        // Lists the effect type on the item itself, apart from the instance the player gets when
        // it is added.
        this.AddedEffects.AddEffect(typeof(FastRegenEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(FastRegenEffect), new FastRegenEffect(_player.Effects));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(FastRegenEffect), new FastRegenEffect(_player.Effects));
        base.RemovedFromInventory(_player);
    }
}
