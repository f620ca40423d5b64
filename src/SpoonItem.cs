/*
 * Inventory item that raises the player's maximum health by 5 while it is carried.
 */
using UnityEngine;

/// <summary>
/// Carried spoon: +5 max health.
/// </summary>
public class SpoonItem : InventoryItem
{
    public SpoonItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_Spoon"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_Spoon");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_Spoon");
        this.SetAllSpriteNumbers(9223);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 5;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Current health is clamped to the lowered cap: 20 of 20 becomes 15 of 15.
        _player.HealthMax -= 5;
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
