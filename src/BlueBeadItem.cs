/*
 * A lockerable item whose effect lives in a BlueBeadHandler, which is registered with the event
 * manager while the bead is held. Each time the bead is added to an inventory it registers a fresh
 * handler, and removal unregisters that same handler.
 */
using UnityEngine;

/// <summary>
/// Carried bead: one mana for each kill that gives experience.
/// </summary>
public class BlueBeadItem : InventoryItem
{
    /// <summary>
    /// Non-null only between AddedToInventory and RemovedFromInventory.
    /// </summary>
    protected BlueBeadHandler handler;

    public BlueBeadItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_BlueBead"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_BlueBead");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_BlueBead");
        this.SetAllSpriteNumbers(9264);
    }

    public override void AddedToInventory(PlayerObject _player) {
        this.handler = new BlueBeadHandler();
        EventManager.AddHandler(this.handler);
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        EventManager.RemoveHandler(this.handler);
        this.handler = null;
        base.RemovedFromInventory(_player);
    }
}
