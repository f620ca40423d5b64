/*
 * Defines an inventory item whose effects follow its place in the inventory. Adding the item gives
 * the player physical and magical resistance effect instances, each built from 10 and the player's
 * MaxResistance. Removing it passes instances built with the same arguments to
 * RemoveEffectInstance.
 */
using UnityEngine;

/// <summary>
/// Carried sigil: 10% physical and magical resistance.
/// </summary>
public class StoneSigilItem : InventoryItem
{
    public StoneSigilItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_StoneSigil"), "textures/Bang", InventoryItemType.Physical)
    {
        // ORing the flag keeps the Physical type given to the base and adds Lockerable.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_StoneSigil");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_StoneSigil");
        this.SetAllSpriteNumbers(9233);
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
        this.AddedEffects.AddEffect(typeof(MagicResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 10f, _player.MaxResistance));
        _player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(_player.Effects, 10f, _player.MaxResistance));
        // The base call runs after the effect instances are added, as it also does on removal.
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 10f, _player.MaxResistance));
        _player.Effects.RemoveEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(_player.Effects, 10f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
