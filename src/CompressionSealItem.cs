using System;
using UnityEngine;

/// <summary>
/// Seal used on an inventory item to squeeze it into less room.
/// </summary>
public class CompressionSealItem : InventoryItem
{
    public CompressionSealItem ()
        : base(5, 15, TextManager.getTextManager().GetText("InvItemName_CompressionSeal"), "textures/Bang", InventoryItemType.Key | InventoryItemType.Dropped)
    {
        this.description = TextManager.getTextManager().GetText("InvItemDescription_CompressionSeal");
        this.explanation = TextManager.getTextManager().GetText("InvItemExplanation_CompressionSeal");
        this.SetAllSpriteNumbers(9270);
        this.usable = true;

        this.useType = InventoryItemUseInfo.Player | InventoryItemUseInfo.Targeted;
    }

    /// <summary>
    /// The item in the inventory slot under the pointer becomes small and moves to the slot for
    /// small items; the seal is spent.
    /// </summary>
    public override void UseItem () {
        InventorySlot slot = EventManager.GetHandlerByType<InventoryHandler>().mouseOverSlot;
        InventoryItem item = slot != null ? slot.GetItem() : null;
        if (item != null && item != this && (item.ItemType & InventoryItemType.Stackable) == 0) {
            item.ItemType |= InventoryItemType.Stackable;
            this.owner.Inventory.JuggleItem(item);
            EventManager.AddEvent(new InventoryRemoveItemEvent(this.owner, this));
        }
    }
}
