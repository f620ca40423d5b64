/*
 * An item whose bonus comes from a BalancedSwordHandler that exists only while the item is in the
 * inventory. Adding the item creates and registers a new handler, and removing it unregisters that
 * handler and drops it.
 */
using UnityEngine;

/// <summary>
/// Worn sword: 2 bonus experience for each kill of an enemy of the player's own level.
/// </summary>
public class BalancedSwordItem : InventoryItem
{
    /// <summary>
    /// This is kept so the same handler instance can be removed later. It is null while the item is
    /// not carried.
    /// </summary>
    protected BalancedSwordHandler handler;

    public BalancedSwordItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_BalancedSword"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_BalancedSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_BalancedSword");
        this.SetAllSpriteNumbers(9263);
    }

    public override void AddedToInventory(PlayerObject _player) {
        this.handler = new BalancedSwordHandler(this);
        EventManager.AddHandler(this.handler);
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        EventManager.RemoveHandler(this.handler);
        this.handler = null;
        base.RemovedFromInventory(_player);
    }
}
