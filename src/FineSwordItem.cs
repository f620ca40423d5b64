/*
 * Defines an inventory item that adds 2 to the player's base damage while it is held.
 */
using UnityEngine;

/// <summary>
/// Worn sword: +2 base damage.
/// </summary>
public class FineSwordItem : InventoryItem
{
    public FineSwordItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_FineSword"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_FineSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_FineSword");
        this.SetAllSpriteNumbers(9219);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.BaseDamage += 2;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // This must subtract exactly what AddedToInventory adds, or each pickup and drop would
        // shift base damage.
        _player.BaseDamage -= 2;
        base.RemovedFromInventory(_player);
    }
}
