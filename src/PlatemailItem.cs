/*
 * Worn armour that grants its holder 25 percent physical resistance, capped at the holder's
 * maximum resistance, for as long as it is in the inventory.
 */
using UnityEngine;

/// <summary>
/// Worn armour: 25% physical resistance.
/// </summary>
public class PlatemailItem : InventoryItem
{
    public PlatemailItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_Platemail"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_Platemail");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_Platemail");
        this.SetAllSpriteNumbers(9230);
        this.AddedEffects.AddEffect(typeof(PhysicalResistEffect));
    }

    public override void AddedToInventory(PlayerObject _player) {
        // The cap is read from the player's current maximum at the moment the item is added.
        _player.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 25f, _player.MaxResistance));
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // A matching 25-point instance is built so the same amount is subtracted. The cap is read
        // again here and may differ from when the item was added.
        _player.Effects.RemoveEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(_player.Effects, 25f, _player.MaxResistance));
        base.RemovedFromInventory(_player);
    }
}
