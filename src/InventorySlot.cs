using System.Collections.Generic;

/// <summary>
/// One inventory slot: holds up to MaxItems items whose ItemType shares a flag with ItemTypes.
/// </summary>
public class InventorySlot
{
    /// <summary>
    /// The most items any slot shows; InventoryItemButton lays out this many places.
    /// </summary>
    public const int maximumSlotSize = 5;

    public int slotNumber;

    protected InventoryItemType itemTypes;
    protected int maxItems;
    protected List<InventoryItem> items;

    public InventorySlot(InventoryItemType _itemTypes, int _maxItems)
    {
        itemTypes = _itemTypes;
        maxItems = _maxItems;
        items = new List<InventoryItem>();
    }

    public InventoryItemType ItemTypes
    {
        get { return itemTypes; }
    }

    public int MaxItems
    {
        get { return maxItems; }
    }

    public bool CanHoldItem(InventoryItem _item)
    {
        return (_item.ItemType & itemTypes) > 0 && items.Count < maxItems;
    }

    public void AddItem(InventoryItem _item)
    {
        items.Add(_item);
    }

    public void RemoveItem(InventoryItem _item)
    {
        items.Remove(_item);
    }

    public bool ContainsItem()
    {
        return items.Count > 0;
    }

    public bool ContainsItem(InventoryItem _item)
    {
        return items.Contains(_item);
    }

    /// <summary>
    /// The first item, or null when the slot is empty.
    /// </summary>
    public InventoryItem GetItem()
    {
        if (items.Count == 0)
        {
            return null;
        }
        return items[0];
    }

    /// <summary>
    /// A copy, so callers can remove items while walking it.
    /// </summary>
    public List<InventoryItem> GetAllItems()
    {
        return new List<InventoryItem>(items);
    }
}
