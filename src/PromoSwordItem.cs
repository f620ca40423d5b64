/*
 * A lockerable physical item that adds 1 to the holder's base damage when it enters an inventory
 * and takes it away again when it leaves.
 */
using UnityEngine;

/// <summary>
/// Promotional sword: +1 base damage.
/// </summary>
public class PromoSwordItem : InventoryItem
{
    public PromoSwordItem ()
        : base(10, 25, TextManager.getTextManager().GetText("InvItemName_PromoSword"), "textures/Bang", InventoryItemType.Physical)
    {
        // Adds the Lockerable flag to the Physical type passed to the base.
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_PromoSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_PromoSword");
        this.SetAllSpriteNumbers(9256);
    }

    public override void AddedToInventory(PlayerObject _player) {
        _player.BaseDamage += 1;
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // Undoes exactly the +1 from pickup, so picking the item up and then dropping it leaves
        // BaseDamage where it started.
        _player.BaseDamage -= 1;
        base.RemovedFromInventory(_player);
    }
}
