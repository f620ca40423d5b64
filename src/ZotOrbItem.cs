/*
 * Defines an orb that raises its holder's maximum mana by 2 while carried. Removing it lowers the
 * maximum again and caps current mana to match.
 */
using UnityEngine;

/// <summary>
/// Carried orb: +2 max mana.
/// </summary>
public class ZotOrbItem : InventoryItem
{
    public ZotOrbItem ()
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_ZotOrb"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_ZotOrb");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_ZotOrb");
        this.SetAllSpriteNumbers(9247);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.ManaMax += 2;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        _player.ManaMax -= 2;
        // For example, 7 of 7 mana becomes 5 when the maximum drops from 7 to 5. Without this
        // clamp, mana would stay above its cap.
        if (_player.Mana > _player.ManaMax)
            _player.Mana = _player.ManaMax;
        base.RemovedFromInventory(_player);
    }
}
