/*
 * An inventory item that raises the player's health maximum by 8 while it is held and takes the 8
 * back when it is removed.
 */
using UnityEngine;

/// <summary>
/// Carried heart: +8 max health.
/// </summary>
public class RockHeartItem : InventoryItem
{
    public RockHeartItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_RockHeart"), "textures/Bang", InventoryItemType.Physical)
    {
        // Adds Lockerable to the type flags without clearing those already set.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_RockHeart");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_RockHeart");
        this.SetAllSpriteNumbers(9239);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 8;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 8;
        // Health is clamped to the lowered maximum, for example 30 of 30 becomes 22 of 22.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
