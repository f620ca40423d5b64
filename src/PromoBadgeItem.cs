/*
 * A lockerable physical item that adds 3 to the holder's maximum health when it enters an
 * inventory and takes the same 3 away when it leaves, so picking it up and dropping it cancel out.
 */
using UnityEngine;

/// <summary>
/// Promotional badge: +3 max health.
/// </summary>
public class PromoBadgeItem : InventoryItem
{
    public PromoBadgeItem ()
        : base(10, 25, TextManager.getTextManager().GetText("InvItemName_PromoBadge"), "textures/Bang", InventoryItemType.Physical)
    {
        // Adds the Lockerable flag to the Physical type passed to the base.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PromoBadge");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PromoBadge");
        this.SetAllSpriteNumbers(9253);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 3;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 3;
        // Keeps health within the lowered maximum: a holder at 12 of 12 is left at 9 of 9 after
        // removal.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
