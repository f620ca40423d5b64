/*
 * A lockerable physical item that changes max mana by one, up when picked up and down when
 * dropped.
 */
using UnityEngine;

/// <summary>
/// Worn pendant: +1 max mana.
/// </summary>
public class ManaPendantItem : InventoryItem
{
    public ManaPendantItem ()
        : base(15, 35, TextManager.getTextManager().GetText("InvItemName_ManaPendant"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ManaPendant");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ManaPendant");
        this.SetAllSpriteNumbers(9217);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.ManaMax += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.ManaMax -= 1;
        // After the drop, current mana is clamped to the new maximum: 5 of 5 becomes 4 of 4, while
        // 3 of 5 stays at 3.
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
