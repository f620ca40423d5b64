/*
 * An inventory shield that gives its holder physical resistance of 15, built with the player's
 * MaxResistance. Adding it to an inventory adds that effect instance before the base handling
 * runs. Removing it removes an instance built the same way, also before the base handling.
 */
using UnityEngine;

/// <summary>
/// Carried shield: 15% physical resistance.
/// </summary>
public class TowerShieldItem : InventoryItem
{
    public TowerShieldItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_TowerShield"), "textures/Bang", InventoryItemType.Physical)
    {
        // Lockerable is OR-ed onto the Physical type, so the item carries both flags.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TowerShield");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TowerShield");
        this.SetAllSpriteNumbers(9222);
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 15f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Keep these arguments the same as in AddedToInventory, so the instance removed here
        // matches the one that was added.
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 15f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
