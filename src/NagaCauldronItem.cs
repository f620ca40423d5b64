/*
 * Holding the item adds 15 to the player's maximum health. Removing it takes the 15 back and
 * lowers current health to the new maximum if health would exceed it.
 */
using UnityEngine;

/// <summary>
/// Vicious item: +15 max health.
/// </summary>
public class NagaCauldronItem : InventoryItem
{
    public NagaCauldronItem ()
        : base(30, 80, TextManager.getTextManager().GetText("InvItemName_NagaCauldron"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_NagaCauldron");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_NagaCauldron");
        this.SetAllSpriteNumbers(9249);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 15;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 15;
        // Example: health 50 with a maximum of 55 falls to a maximum of 40 on removal, so health
        // becomes 40.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
