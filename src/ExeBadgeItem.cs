/*
 * Defines an inventory item that raises the player's maximum health by 5 and maximum mana by 1
 * while it is held.
 */
using UnityEngine;

/// <summary>
/// Wizard-Exe trade: +5 max health and +1 max mana.
/// </summary>
public class ExeBadgeItem : InventoryItem
{
    public ExeBadgeItem ()
        : base(0, 30, TextManager.getTextManager().GetText("InvItemName_ExeBadge"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ExeBadge");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ExeBadge");
        this.SetAllSpriteNumbers(9262);
    }

    public override void AddedToInventory(PlayerObject _player) {
        // Only the maxima rise; current health and mana stay as they were.
        _player.HealthMax += 5;
        _player.ManaMax += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 5;
        _player.ManaMax -= 1;
        // Once the maxima drop, current values above them are clamped. For example, health 28 with
        // HealthMax falling from 30 to 25 becomes 25.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
