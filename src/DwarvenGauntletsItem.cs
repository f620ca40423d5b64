/*
 * Gauntlets that, while carried, give the player one more base damage and a 5-point
 * PhysicalResistEffect, which merges into any resistance the player already has. Removal undoes
 * both, so the two hooks must stay mirror images.
 */
using UnityEngine;

/// <summary>
/// Worn gauntlets: +1 base damage and 5% physical resistance.
/// </summary>
public class DwarvenGauntletsItem : InventoryItem
{
    public DwarvenGauntletsItem ()
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_DwarvenGauntlets"), "textures/Bang", InventoryItemType.Physical)
    {
        // Or-ed in so the Physical type set by the base call is kept.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DwarvenGauntlets");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DwarvenGauntlets");
        this.SetAllSpriteNumbers(9243);
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.BaseDamage += 1;
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 5f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.BaseDamage -= 1;
        // A fresh, equal instance is separated from the merged one; the effect leaves the list
        // only if Separate returns true.
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 5f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
