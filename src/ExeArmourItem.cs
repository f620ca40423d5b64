/*
 * Defines an inventory item that gives the player a physical resistance effect of 20 while it is
 * held, and takes that effect away when the item is removed.
 */
using UnityEngine;

/// <summary>
/// Wizard-Exe trade: 20% physical resistance.
/// </summary>
public class ExeArmourItem : InventoryItem
{
    public ExeArmourItem ()
        : base(0, 30, TextManager.getTextManager().GetText("InvItemName_ExeArmour"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ExeArmour");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ExeArmour");
        this.SetAllSpriteNumbers(9261);
        // Only the effect type is recorded here. The real instance is built for each player in
        // AddedToInventory.
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 20f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // The instance is built with the same arguments as in AddedToInventory, so change the two
        // calls together.
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 20f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
