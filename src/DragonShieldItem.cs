/*
 * A lockerable physical item that grants 20 physical and 20 magic resistance while carried. Adding
 * it to the inventory adds one instance of each resist effect, built with the player's
 * MaxResistance, before the base handler runs. Removing it removes matching instances the same
 * way. AddedEffects names both effect types on the item itself.
 */
using UnityEngine;

/// <summary>
/// Vicious item: 20% physical and magical resistance.
/// </summary>
public class DragonShieldItem : InventoryItem
{
    public DragonShieldItem ()
        : base(30, 80, TextManager.getTextManager().GetText("InvItemName_DragonShield"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DragonShield");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DragonShield");
        this.SetAllSpriteNumbers(9248);
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
        this.AddedEffects.AddEffect(typeof(MagicResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 20f, _player.MaxResistance));
        _player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(_player.Effects, 20f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Removal builds fresh instances with the same values, reading MaxResistance again at that
        // moment.
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 20f, _player.MaxResistance));
        _player.Effects.RemoveEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(_player.Effects, 20f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
