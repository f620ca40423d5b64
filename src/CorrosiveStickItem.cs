/*
 * A lockerable physical item that raises the player's base damage by 2 while it is carried.
 * AddedToInventory and RemovedFromInventory apply and undo the same amount, so a pickup followed
 * by a loss leaves BaseDamage where it started.
 */
using UnityEngine;

/// <summary>
/// Sub-dungeon find: +2 base damage.
/// </summary>
public class CorrosiveStickItem : InventoryItem
{
    public CorrosiveStickItem ()
        : base(10, 30, TextManager.getTextManager().GetText("InvItemName_CorrosiveStick"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CorrosiveStick");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CorrosiveStick");
        this.SetAllSpriteNumbers(9252);
    }

    public override void AddedToInventory(PlayerObject _player) {
        // Must match the 2 that is subtracted on removal.
        _player.BaseDamage += 2;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.BaseDamage -= 2;
        base.RemovedFromInventory(_player);
    }
}
