/*
 * A lockerable physical item that adds 1 to the holder's maximum mana when it enters an inventory
 * and takes the same 1 away when it leaves, so picking it up and dropping it cancel out.
 */
using UnityEngine;

/// <summary>
/// Promotional pendant: +1 max mana.
/// </summary>
public class PromoPendantItem : InventoryItem
{
    public PromoPendantItem ()
        : base(10, 25, TextManager.getTextManager().GetText("InvItemName_PromoPendant"), "textures/Bang", InventoryItemType.Physical)
    {
        // Adds the Lockerable flag to the Physical type passed to the base.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PromoPendant");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PromoPendant");
        this.SetAllSpriteNumbers(9255);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.ManaMax += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.ManaMax -= 1;
        // Keeps mana within the lowered maximum: a holder at 4 of 4 is left at 3 of 3 after
        // removal.
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
