/*
 * An item that raises the player's maximum health by 3 and base damage by 1 while it is carried.
 * Removing it takes both away again.
 */
using UnityEngine;

/// <summary>
/// Worn badge: +3 max health and +1 base damage.
/// </summary>
public class BadgeOfHonourItem : InventoryItem
{
    public BadgeOfHonourItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_BadgeOfHonour"), "textures/Bang", InventoryItemType.Physical)
    {
        // Lockerable is added on top of the Physical flag from the base call.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_BadgeOfHonour");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_BadgeOfHonour");
        this.SetAllSpriteNumbers(9221);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 3;
        _player.BaseDamage += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 3;
        _player.BaseDamage -= 1;
        // Losing 3 maximum health can leave health above the new cap, so it is clamped. For
        // example, 20 health with a maximum of 22 becomes 19 of 19.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
