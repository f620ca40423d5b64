/*
 * A lockerable physical item that raises max health by 10 and max mana by 1 while it is in the
 * inventory, and takes both back when removed.
 */
using UnityEngine;

/// <summary>
/// Carried soul: +10 max health and +1 max mana.
/// </summary>
public class DragonSoulItem : InventoryItem
{
    public DragonSoulItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_DragonSoul"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_DragonSoul");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_DragonSoul");
        this.SetAllSpriteNumbers(9238);
    }

    public override void AddedToInventory(PlayerObject _player) {
        // Current health and mana are left unchanged when the item is added.
        _player.HealthMax += 10;
        _player.ManaMax += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.HealthMax -= 10;
        _player.ManaMax -= 1;
        // Clamps current health and mana after the maxima drop: at 45 of 50 health, max becomes 40
        // and health becomes 40.
        if (_player.Health > _player.HealthMax)
            _player.Health = _player.HealthMax;
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
