/*
 * Defines an amulet that raises its holder's maximum health by 5, maximum mana by 1 and base
 * damage by 1. Removing it reverses all three and clamps current health and mana to the lowered
 * maxima.
 */
using UnityEngine;

/// <summary>
/// Worn amulet: +5 max health, +1 max mana, +1 base damage.
/// </summary>
public class YendorAmuletItem : InventoryItem
{
    public YendorAmuletItem ()
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_YendorAmulet"), "textures/Bang", InventoryItemType.Physical)
    {
        // The |= keeps the Physical flag from the base constructor and adds Lockerable to it.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_YendorAmulet");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_YendorAmulet");
        this.SetAllSpriteNumbers(9246);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 5;
        _player.ManaMax += 1;
        _player.BaseDamage += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 5;
        _player.ManaMax -= 1;
        _player.BaseDamage -= 1;
        // For example, 30 of 30 health falls to 25 when the maximum drops by 5. Base damage has no
        // matching clamp.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
