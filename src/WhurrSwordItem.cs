/*
 * Defines a sword that raises its holder's base damage by 3 for as long as the player holds it.
 * The inventory hooks add and subtract that amount.
 */
using UnityEngine;

/// <summary>
/// Worn sword: +3 base damage.
/// </summary>
public class WhurrSwordItem : InventoryItem
{
    public WhurrSwordItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_WhurrSword"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_WhurrSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_WhurrSword");
        this.SetAllSpriteNumbers(9227);
    }

    public override void AddedToInventory(PlayerObject _player) {
        // RemovedFromInventory subtracts the same 3. Unlike the health and mana items, nothing is
        // clamped there.
        _player.BaseDamage += 3;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.BaseDamage -= 3;
        base.RemovedFromInventory(_player);
    }
}
