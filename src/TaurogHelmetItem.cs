/*
 * An item that raises the player's maximum health by 10 while held and lowers it again when
 * removed.
 */
using UnityEngine;

/// <summary>
/// Taurog's gift: +10 max health.
/// </summary>
public class TaurogHelmetItem : InventoryItem
{
    public TaurogHelmetItem ()
        : base(0, 20, TextManager.getTextManager().GetText("InvItemName_TaurogHelmet"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TaurogHelmet");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TaurogHelmet");
        this.SetAllSpriteNumbers(9260);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.HealthMax += 10;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 10;
        // Health above the lowered maximum is clamped. At 25 health of 30 max, removal gives max
        // 20 and health 20. At 15 health it stays 15.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        base.RemovedFromInventory(_player);
    }
}
