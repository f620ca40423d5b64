/*
 * Inventory item that raises the player's maximum mana by 2 while it is carried.
 */
using UnityEngine;

/// <summary>
/// Carried orb: +2 max mana.
/// </summary>
public class SoulOrbItem : InventoryItem
{
    public SoulOrbItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_SoulOrb"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_SoulOrb");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_SoulOrb");
        this.SetAllSpriteNumbers(9236);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.ManaMax += 2;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Current mana is clamped to the lowered cap: 12 of 12 becomes 10 of 10.
        _player.ManaMax -= 2;
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
