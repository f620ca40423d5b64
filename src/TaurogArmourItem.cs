/*
 * An item that gives physical resistance while the player holds it. The constructor records the
 * effect type in AddedEffects. The add and remove hooks each build a resistance instance from 15
 * and the player's MaxResistance, then call the base hook.
 */
using UnityEngine;

/// <summary>
/// Taurog's gift: 15% physical resistance.
/// </summary>
public class TaurogArmourItem : InventoryItem
{
    public TaurogArmourItem ()
        : base(0, 20, TextManager.getTextManager().GetText("InvItemName_TaurogArmour"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TaurogArmour");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TaurogArmour");
        this.SetAllSpriteNumbers(9258);
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 15f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Removal builds a new instance with the same arguments as the add hook, so any change to
        // the 15 must be made in both places.
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 15f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
