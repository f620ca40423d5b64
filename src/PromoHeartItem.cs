/*
 * A lockerable physical item that adds 5 to the holder's maximum health when it enters an
 * inventory and takes the same 5 away when it leaves, so picking it up and dropping it cancel out.
 */
using UnityEngine;

/// <summary>
/// Promotional heart: +5 max health.
/// </summary>
public class PromoHeartItem : InventoryItem
{
    public PromoHeartItem ()
        : base(10, 25, TextManager.getTextManager().GetText("InvItemName_PromoHeart"), "textures/Bang", InventoryItemType.Physical)
    {
        // Adds the Lockerable flag to the Physical type passed to the base.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PromoHeart");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PromoHeart");
        this.SetAllSpriteNumbers(9254);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 5;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 5;
        // Keeps health within the lowered maximum: a holder at 20 of 20 is left at 15 of 15 after
        // removal.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
