/*
 * Defines a sword item that can be stored in a locker and gets its behaviour from a
 * TriSwordHandler that is registered with the event manager only while the item is in a player's
 * inventory. Adding builds and registers a handler, and removing unregisters it.
 */
using UnityEngine;

/// <summary>
/// Worn sword: +3 base damage that wears off one point a strike and comes back on level up.
/// </summary>
public class TriSwordItem : InventoryItem
{
    /// <summary>
    /// The registered instance, kept so that removal unregisters the same one.
    /// </summary>
    protected TriSwordHandler handler;

    public TriSwordItem ()
        : base(20, 45, TextManager.getTextManager().GetText("InvItemName_TriSword"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_TriSword");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_TriSword");
        // Builds the first tutorial dungeon from its name key and fixed base arguments.
        this.SetAllSpriteNumbers(9265);
    }

    public override void AddedToInventory(PlayerObject _player) {
        this.handler = new TriSwordHandler();
        EventManager.AddHandler(this.handler);
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        EventManager.RemoveHandler(this.handler);
        this.handler = null;
        base.RemovedFromInventory(_player);
    }
}
