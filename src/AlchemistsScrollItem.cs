/*
 * Holds a charged flag and registers an AlchemistsScrollHandler with the event manager only while
 * the scroll is carried. The handler gets this item, so it can read and change charged and swap
 * the tooltip text through SetExplanation.
 */
using UnityEngine;

/// <summary>
/// Charged by a level up; while charged, the next potion drunk costs 3 gold and adds 8 max health
/// (AlchemistsScrollHandler).
/// </summary>
public class AlchemistsScrollItem : InventoryItem
{
    /// <summary>
    /// Starts false, and no code in this class sets it true.
    /// </summary>
    public bool charged;

    /// <summary>
    /// Null whenever the scroll is not in an inventory.
    /// </summary>
    protected AlchemistsScrollHandler handler;

    public AlchemistsScrollItem ()
        : base(25, 70, TextManager.getTextManager().GetText("InvItemName_AlchemistsScroll"), "textures/Bang", InventoryItemType.Physical)
    {
        this.itemType |= InventoryItemType.Lockerable;
        this.charged = false;
        this.description = TextManager.getTextManager().GetText("InvItemDescription_AlchemistsScroll");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_AlchemistsScroll_Uncharged");
        this.SetAllSpriteNumbers(9266);
    }

    public void SetExplanation (string _explanation) {
        this.explanation = _explanation;
    }

    public override void AddedToInventory(PlayerObject _player) {
        // Each pickup registers a fresh handler bound to this scroll.
        this.handler = new AlchemistsScrollHandler(this);
        EventManager.AddHandler(this.handler);
        base.AddedToInventory(_player);
    }

    public override void RemovedFromInventory(PlayerObject _player) {
        // The handler is removed before the field is cleared, so the instance that was registered
        // is the one dropped.
        EventManager.RemoveHandler(this.handler);
        this.handler = null;
        base.RemovedFromInventory(_player);
    }
}
