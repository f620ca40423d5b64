/*
 * Tracks a player's items across a list of numbered slots, deciding where each new item goes,
 * merging charged items of a type already held, and spilling items that don't fit onto the
 * player's grid tile. The flat items list and the slots' own contents are kept in step by AddItem
 * and RemoveItem, which also fire the item's added/removed callbacks. A hotkey table maps
 * lowercase key strings to item types; FireShortcuts reads Unity keyboard input each call and
 * either raises rebinding events (with Shift) or raises click and use events for the bound item or
 * for a numbered single-item slot. A set of glowing item types and a conversion-bar flag are plain
 * state held for other code to query.
 */
using UnityEngine;

using System.Collections.Generic;
using System.Text;
using System;

public class Inventory
{
    /// <summary>
    /// Every item placed through AddItem, in addition to being inside a slot; membership checks
    /// such as HasItemType and RemoveItem use this list.
    /// </summary>
    protected List<InventoryItem> items;
    protected List<InventorySlot> slots;
    protected List<System.Type> glowingItems;
    protected bool conversionBarGlow;
    /// <summary>
    /// Mirrors slots.Count and is also each slot's slotNumber upper bound; AddSlot and RemoveSlot
    /// keep the two in step.
    /// </summary>
    protected int numSlots;
    protected PlayerObject owner;

    /// <summary>
    /// Key string to item type; a type can be bound to several keys, and a key to only one type.
    /// </summary>
    protected Dictionary<string, System.Type> hotKeyTable;
    /// <summary>
    /// Bound keys in the order they were added; SetShortCut relies on this order to find the newest
    /// bindings for a type.
    /// </summary>
    protected List<string> activeHotkeys;

    public Inventory(PlayerObject _owner)
    {
        owner = _owner;

        numSlots = 0;
        items = new List<InventoryItem>();
        slots = new List<InventorySlot>();
        glowingItems = new List<System.Type>();
        hotKeyTable = new Dictionary<string, System.Type>();
        activeHotkeys = new List<string>();

        AddHotkey("p", typeof(HealthPotionItem));

        AddHotkey("m", typeof(ManaPotionItem));

        AddHotkey("f", typeof(FireballGlyph));
        AddHotkey("c", typeof(DeathProtectionGlyph));
        AddHotkey("b", typeof(MightGlyph));
        AddHotkey("a", typeof(PoisonGlyph));
        AddHotkey("h", typeof(HealGlyph));
        AddHotkey("g", typeof(FirstStrikeGlyph));
        AddHotkey("s", typeof(SummonGlyph));
        AddHotkey("t", typeof(SwapGlyph));
        AddHotkey("u", typeof(BloodPowerGlyph));
        AddHotkey("l", typeof(RevealGlyph));
        AddHotkey("i", typeof(PetrifyGlyph));
        AddHotkey("e", typeof(WallBlastGlyph));
        AddHotkey("o", typeof(KnockBackGlyph));
    }

    public int NumSlots { get { return numSlots; } }
    public PlayerObject Owner { get { return owner; } }

    public bool AddSlot(InventorySlot _slot)
    {
        slots.Add(_slot);
        // Slots are numbered by insertion order, starting at 0.
        _slot.slotNumber = numSlots;
        numSlots++;
        return true;
    }

    /// <summary>
    /// Prefers removing the first matching slot that is empty; only if every matching slot holds
    /// something is the first matching slot removed regardless of content. A slot matches when its
    /// ItemTypes flags share any bit with _itemType.
    /// </summary>
    public bool RemoveSlot(InventoryItemType _itemType)
    {
        bool removed = false;
        for (int i = 0; i < numSlots; i++)
        {
            if ((slots[i].ItemTypes & _itemType) > 0 && !slots[i].ContainsItem())
            {
                slots.RemoveAt(i);
                numSlots--;
                removed = true;
                break;
            }
        }

        if (!removed)
        {
            for (int i = 0; i < numSlots; i++)
            {
                if ((slots[i].ItemTypes & _itemType) > 0)
                {
                    slots.RemoveAt(i);
                    numSlots--;
                    removed = true;
                    break;
                }
            }
        }

        // Removal shifts later slots down one index, so their slotNumber values are rewritten to
        // match their new positions.
        if (removed)
        {
            for (int i = 0; i < numSlots; i++)
            {
                slots[i].slotNumber = i;
            }
        }

        return removed;
    }

    public List<InventoryItem> GetAllItems()
    {
        List<InventoryItem> tmpItems = new List<InventoryItem>();
        for (int i = 0; i < numSlots; i++)
        {
            tmpItems.AddRange(slots[i].GetAllItems());
        }

        return tmpItems;
    }

    /// <summary>
    /// Out-of-range numbers are clamped rather than rejected: with 5 slots, -3 gives slot 0 and 7
    /// gives slot 4.
    /// </summary>
    public InventorySlot GetSlot(int _slotNumber)
    {
        if (_slotNumber < 0) _slotNumber = 0;
        if (_slotNumber >= NumSlots) _slotNumber = NumSlots - 1;
        return slots[_slotNumber];
    }

    public InventorySlot GetSlot(InventoryItem _item)
    {
        foreach (InventorySlot slot in slots)
        {
            if (slot.ContainsItem(_item))
            {
                return slot;
            }
        }

        return null;
    }

    /// <summary>
    /// Zeroes the item's value before adding, so a stack merge adds nothing to the held item's
    /// Value.
    /// </summary>
    public bool AddFreeItem(InventoryItem _item)
    {
        _item.Value = 0;
        _item.ValuePerCharge = 0;
        return AddItem(_item);
    }

    public bool AddItem(InventoryItem _item)
    {
        return AddItem(_item, true, true);
    }

    public bool AddItem(InventoryItem _item, bool _playSound)
    {
        return AddItem(_item, _playSound, true);
    }

    protected bool AddItem(InventoryItem _item, bool _playSound, bool _processItem)
    {
        // A charged item of a type already held is merged into that item instead of taking a slot:
        // its charges are added and the held item's Value grows by the incoming ValuePerCharge.
        // The incoming object is not added to items or to any slot.
        if (_item.Charges > 0)
        {
            InventoryItem existingItem = GetItemByType(_item.GetType());
            if (existingItem != null)
            {
                existingItem.Charges += _item.Charges;
                existingItem.Value += _item.ValuePerCharge;
                if (_playSound)
                {
                    EventManager.AddEvent(new AudioPickupItemEvent(0f, false, true));
                }
                return true;
            }
        }

        // Index of the chosen slot, -1 while none is found; the `highestPriority < 0` tests keep
        // the first suitable index rather than the last.
        int highestPriority = -1;
        // Trophies first look only at trophy slots, so they land there ahead of any general slot
        // that could also hold them.
        if ((_item.ItemType & InventoryItemType.Trophy) > 0)
        {
            for (int i = 0; i < numSlots; i++)
            {
                if (((slots[i].ItemTypes & InventoryItemType.Trophy) > 0) && slots[i].CanHoldItem(_item) && highestPriority < 0)
                {
                    highestPriority = i;
                }
            }
        }

        if (highestPriority < 0)
        {
            for (int i = 0; i < numSlots; i++)
            {
                if (slots[i].CanHoldItem(_item) && highestPriority < 0)
                {
                    highestPriority = i;
                }
            }
        }

        // No slot has room: the first slot of a matching type whose contents CanMove reports can
        // be relocated is emptied with MoveFromSlot and then used.
        if (highestPriority < 0)
        {
            for (int i = 0; i < numSlots; i++)
            {
                if (((slots[i].ItemTypes & _item.ItemType) > 0) && CanMove(slots[i]))
                {
                    MoveFromSlot(slots[i]);

                    highestPriority = i;
                    break;
                }
            }
        }

        if (highestPriority > -1)
        {
            slots[highestPriority].AddItem(_item);
            items.Add(_item);

            // JuggleItem passes false here so re-placing an item does not run its AddedToInventory
            // callback again.
            if (_processItem)
            {
                _item.AddedToInventory(owner);
            }
            return true;
        }
        else
        {
            // The item could not be placed, so it is spawned on the current grid at the player's
            // position.
            EventManager.AddEvent(new ItemSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(GameManager.player.GridPosX, GameManager.player.GridPosY), _item));
            return false;
        }
    }

    /// <summary>
    /// Mirrors AddItem's slot search without changing anything, so callers can test before adding.
    /// It also returns false as soon as the exact item object is found already in a slot during the
    /// general pass.
    /// </summary>
    public bool CanAddItem(InventoryItem _item)
    {
        if (_item.Charges > 0)
        {
            InventoryItem existingItem = GetItemByType(_item.GetType());
            if (existingItem != null)
            {
                return true;
            }
        }

        int highestPriority = -1;
        if ((_item.ItemType & InventoryItemType.Trophy) > 0)
        {
            for (int i = 0; i < numSlots; i++)
            {
                if (((slots[i].ItemTypes & InventoryItemType.Trophy) > 0) && slots[i].CanHoldItem(_item) && highestPriority < 0)
                {
                    highestPriority = i;
                }
            }
        }

        if (highestPriority < 0)
        {
            for (int i = 0; i < numSlots; i++)
            {
                foreach (InventoryItem currItem in slots[i].GetAllItems())
                {
                    if (_item == currItem)
                    {
                        return false;
                    }
                }

                if (slots[i].CanHoldItem(_item) && highestPriority < 0)
                {
                    highestPriority = i;
                }
            }
        }

        if (highestPriority < 0)
        {
            for (int i = 0; i < numSlots; i++)
            {
                if (((slots[i].ItemTypes & _item.ItemType) > 0) && CanMove(slots[i]))
                {
                    // Any non-negative value signals success here; the index itself is not used.
                    highestPriority = 1;
                    break;
                }
            }
        }

        if (highestPriority > -1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool CanSwap(InventorySlot _slot1, InventorySlot _slot2)
    {
        return false;
    }

    /// <summary>
    /// Moves the slot's items, last first, into other slots that can hold them, continuing in slot
    /// order until the slot is empty. numItemsToMove is both the index of the next item to move and
    /// the count left minus one.
    /// </summary>
    void MoveFromSlot(InventorySlot _slot)
    {
        int numItemsToMove = _slot.GetAllItems().Count - 1;
        for (int i = 0; i < numSlots; i++)
        {
            if (_slot != slots[i])
            {
                while (slots[i].CanHoldItem(_slot.GetAllItems()[numItemsToMove]))
                {
                    InventoryItem moveItem = _slot.GetAllItems()[numItemsToMove];
                    _slot.RemoveItem(moveItem);
                    slots[i].AddItem(moveItem);

                    numItemsToMove--;
                    if (numItemsToMove < 0) break;
                }

                if (numItemsToMove < 0) break;
            }
        }
    }

    /// <summary>
    /// Estimates whether all items in the slot fit elsewhere by subtracting each other slot's free
    /// space from the count still to move, testing only whether that slot can hold the slot's last
    /// item. Example: 3 items gives 2; another slot with MaxItems 4 holding 1 subtracts 3, leaving
    /// -1, so the result is true.
    /// </summary>
    bool CanMove(InventorySlot _slot)
    {
        int numItemsToMove = _slot.GetAllItems().Count - 1;
        for (int i = 0; i <numSlots; i++)
        {
            if (_slot != slots[i])
            {
                if (slots[i].CanHoldItem(_slot.GetAllItems()[numItemsToMove]))
                {
                    if ((_slot.GetAllItems()[numItemsToMove].ItemType & InventoryItemType.Trophy) > 0 && slots[i].MaxItems == 1)
                    {
                        numItemsToMove -= 5;  // Trophy is big. Super big.
                    }
                    else
                    {
                        numItemsToMove -= slots[i].MaxItems - slots[i].GetAllItems().Count;
                    }
                }
                if (numItemsToMove < 0) break;
            }
        }

        if (numItemsToMove < 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool RemoveItem(InventoryItem _item)
    {
        return RemoveItem(_item, true);
    }

    protected bool RemoveItem(InventoryItem _item, bool _processItem)
    {
        // Only items recorded in the items list are removed; every slot containing it is cleared,
        // not just the first.
        if (items.Contains(_item))
        {
            for (int i = 0; i < numSlots; i++)
            {
                if (slots[i].ContainsItem(_item))
                {
                    slots[i].RemoveItem(_item);
                }
            }
            items.Remove(_item);

            if (_processItem)
            {
                _item.RemovedFromInventory(owner);
            }
            return true;
        }

        return false;
    }

    /// <summary>
    /// Takes the item out and re-adds it so it goes through AddItem's slot choice again, without
    /// running its removed or added callbacks. It returns true whenever the item was held, even if
    /// re-adding spawns it on the grid instead.
    /// </summary>
    public bool JuggleItem(InventoryItem _item)
    {
        if (items.Contains(_item))
        {
            RemoveItem(_item, false);
            AddItem(_item, true, false);
            return true;
        }

        return false;
    }

    public bool HasRangedItem()
    {
        foreach (InventoryItem _item in items)
        {
            if ((_item.UseType & InventoryItemUseInfo.Ranged) == InventoryItemUseInfo.Ranged)
            {
                return true;
            }
        }

        return false;
    }

    public bool HasTrophy()
    {
        foreach (InventoryItem _item in items)
        {
            // Checks the BossTrophy flag, not the general Trophy flag used when choosing slots.
            if ((_item.ItemType & InventoryItemType.BossTrophy) > 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool HasItemType(System.Type _itemType)
    {
        foreach (InventoryItem currItem in items)
        {
            if (currItem.GetType() == _itemType)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Matches the exact type or its direct base type only, so a lookup by a glyph's base class
    /// finds a subclass one level down. When several items match, the first in the items list wins.
    /// </summary>
    public InventoryItem GetItemByType(System.Type _itemType)
    {
        InventoryItem retVal = null;
        foreach (InventoryItem currItem in items)
        {
            if (currItem.GetType() == _itemType || currItem.GetType().BaseType == _itemType)
            {
                retVal = currItem;
                break;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Collects every key bound to this type or its direct base type, uppercased and joined with ",
    /// "; returns an empty string when none is bound.
    /// </summary>
    public string GetHotKeyString(System.Type _itemType)
    {
        StringBuilder sb = new StringBuilder();
        if (hotKeyTable.ContainsValue(_itemType) || hotKeyTable.ContainsValue(_itemType.BaseType))
        {
            foreach (string key in hotKeyTable.Keys)
            {
                System.Type itemType = hotKeyTable[key];
                if (itemType == _itemType || itemType == _itemType.BaseType)
                {
                    if (sb.Length > 0)
                    {
                        sb.Append(", ");
                    }
                    sb.Append(key.ToUpper());
                }
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// A space as the key clears every binding for the type (or its base type). Another key is
    /// rebound to the type, unless it is already bound to that type or its base, which returns
    /// false.
    /// </summary>
    public bool SetShortCut(string _keyCode, System.Type _itemType)
    {
        if (_keyCode == " ")
        {
            if (hotKeyTable.ContainsValue(_itemType) || hotKeyTable.ContainsValue(_itemType.BaseType))
            {
                // Keys are gathered first because removing entries while enumerating
                // hotKeyTable.Keys would invalidate the enumeration.
                List <string> keysToRemove = new List<string>();
                foreach (string key in hotKeyTable.Keys)
                {
                    if (hotKeyTable[key] == _itemType || hotKeyTable[key] == _itemType.BaseType)
                    {
                        keysToRemove.Add(key);
                    }
                }
                foreach (string key in keysToRemove)
                {
                    hotKeyTable.Remove(key);
                    activeHotkeys.Remove(key);
                }
            }
            return true;
        }
        else
        {
            if (hotKeyTable.ContainsKey(_keyCode))
            {
                if (hotKeyTable[_keyCode] == _itemType || hotKeyTable[_keyCode] == _itemType.BaseType)
                {
                    return false;
                }

                hotKeyTable.Remove(_keyCode);
                activeHotkeys.Remove(_keyCode);
            }

            if (!hotKeyTable.ContainsKey(_keyCode))
            {
                AddHotkey(_keyCode, _itemType);
                List<string> tmp = new List<string>();
                foreach (string key in activeHotkeys)
                {
                    if (hotKeyTable[key] == _itemType)
                    {
                        tmp.Add(key);
                    }
                }

                // Removes all but the last two keys bound to exactly this type, so a type keeps at
                // most its two newest bindings in activeHotkeys order.
                for (int i = 0; i < tmp.Count - 2; i++)
                {
                    hotKeyTable.Remove(tmp[i]);
                    activeHotkeys.Remove(tmp[i]);
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Meant to be called once per frame, since Input.inputString holds only the characters typed
    /// this frame.
    /// </summary>
    public void FireShortcuts()
    {
        string inputString = Input.inputString;
        if (inputString.Length > 0)
        {
            // Shift plus a character requests a rebinding through an event instead of using an
            // item; characters in invalidChars are ignored.
            if (Input.GetKey(KeyCode.RightShift) || Input.GetKey(KeyCode.LeftShift))
            {
                string invalidChars = "~!@#$%^&*()_+{}|\":<>?'/*-+.,`";
                string newKey;
                foreach (char c in inputString)
                {
                    newKey = c.ToString();
                    if (!invalidChars.Contains(newKey))
                    {
                        EventManager.AddEvent(new InventoryTrySetHotkeyEvent(newKey.ToLower(), this));
                    }
                }
            }
            else
            {
                foreach (char c in inputString)
                {
                    string newKey = c.ToString().ToLower();
                    // Hotkeys take precedence over slot numbers; a digit is treated as a slot key
                    // only when it is not itself bound.
                    if (hotKeyTable.ContainsKey(newKey))
                    {
                        InventoryItem item = GetItemByType(hotKeyTable[newKey]);
                        if (item != null)
                        {
                            InventorySlot slot = GetSlot(item);
                            // The begin-click event is raised before the use event, each carrying
                            // the slot and item found for the key.
                            EventManager.AddEvent(new InventoryBeginClickItemEvent(null, slot, item));
                            EventManager.AddEvent(new InventoryTryUseItemEvent(slot, item));
                        }
                    }
                    else
                    {
                        for (int i = 0; i < numSlots; i++)
                        {
                            // Keys map to slots one-based: pressing "1" selects slot index 0. Only
                            // single-item slots with a usable item react.
                            if (newKey == (i + 1).ToString())
                            {
                                Debug.Log ("Key pressed: " + newKey);
                                InventorySlot slot = GetSlot(i);
                                if (slot.MaxItems == 1 && slot.ContainsItem() && slot.GetItem().Usable)
                                {
                                    EventManager.AddEvent(new InventoryBeginClickItemEvent(null, slot, slot.GetItem()));
                                    EventManager.AddEvent(new InventoryTryUseItemEvent(slot, slot.GetItem()));
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    protected void AddHotkey(string _keyCode, System.Type _itemType)
    {
        // Dictionary.Add throws if the key is already bound, so callers remove an existing binding
        // first.
        hotKeyTable.Add(_keyCode, _itemType);
        activeHotkeys.Add(_keyCode);
    }

    public void AddGlowingItem(System.Type _itemType)
    {
        if (!glowingItems.Contains(_itemType))
        {
            glowingItems.Add(_itemType);
        }
    }

    public void RemoveGlowingItem(System.Type _itemType)
    {
        if (glowingItems.Contains(_itemType))
        {
            glowingItems.Remove(_itemType);
        }
    }

    public void ClearGlowingItems()
    {
        glowingItems.Clear();
        // Clearing glowing items also turns off the conversion bar glow.
        conversionBarGlow = false;
    }

    public bool DoesItemGlow(System.Type _itemType)
    {
        return glowingItems.Contains(_itemType);
    }

    public void SetConversionBarGlow(bool _glow)
    {
        conversionBarGlow = _glow;
    }

    public bool GetConversionBarGlow()
    {
        return conversionBarGlow;
    }

    public InventorySlot GetItemSlot(InventoryItem _inventoryItem)
    {
        for (int i = 0; i < slots.Count; i++)
        {
            if (slots[i].ContainsItem(_inventoryItem))
            {
                return slots[i];
            }
        }
        return null;
    }
}
