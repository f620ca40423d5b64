/// <summary>
/// Carries out the inventory events on the player's Inventory: adding, removing and using items,
/// and dragging them to another slot, onto the grid or onto the conversion bar.
/// mouseOverSlot is the slot under the mouse, or null.
/// </summary>
public class InventoryHandler : GameEventHandler
{
	public InventorySlot mouseOverSlot;

	protected InventorySlot dragSlot;
	protected InventoryItem dragItem;

	public InventoryHandler()
		: base(1)
	{
		typeList.Add(typeof(InventoryAddItemEvent));
		typeList.Add(typeof(InventoryRemoveItemEvent));
		typeList.Add(typeof(InventoryTryUseItemEvent));
		typeList.Add(typeof(InventoryMouseOverItemEvent));
		typeList.Add(typeof(InventoryMouseExitItemEvent));
		typeList.Add(typeof(InventoryDragItemEvent));
		typeList.Add(typeof(InventoryDragReleaseEvent));
		typeList.Add(typeof(InventoryDragReleaseAbortedEvent));
		typeList.Add(typeof(FireItemAtEnemyEvent));
		typeList.Add(typeof(FireItemAtGridEvent));
		typeList.Add(typeof(InventoryTrySetHotkeyEvent));
	}

	public virtual void ProcessGameEvent(InventoryAddItemEvent _event)
	{
		_event.player.Inventory.AddItem(_event.item);
	}

	public virtual void ProcessGameEvent(InventoryRemoveItemEvent _event)
	{
		_event.player.Inventory.RemoveItem(_event.item);
	}

	/// <summary>
	/// Items that cannot be used now are left alone; a used one's slot shows its charges left.
	/// </summary>
	public virtual void ProcessGameEvent(InventoryTryUseItemEvent _event)
	{
		if (_event.item != null && _event.item.CanUseNow())
		{
			_event.item.UseItem();
			EventManager.AddEvent(new UIRefreshTabPanelsEvent());
		}
	}

	public virtual void ProcessGameEvent(InventoryMouseOverItemEvent _event)
	{
		mouseOverSlot = _event.slot;
	}

	public virtual void ProcessGameEvent(InventoryMouseExitItemEvent _event)
	{
		mouseOverSlot = null;
	}

	public virtual void ProcessGameEvent(InventoryTrySetHotkeyEvent _event)
	{
		if (mouseOverSlot != null && mouseOverSlot.ContainsItem())
		{
			_event.inventory.SetShortCut(_event.key, mouseOverSlot.GetItem().GetType());
		}
	}

	/// <summary>
	/// The first drag frame picks the item up; the preview follows the pointer.
	/// </summary>
	public virtual void ProcessGameEvent(InventoryDragItemEvent _event)
	{
		if (!GameManager.interfaceManager.ItemDragIsHappening)
		{
			dragSlot = _event.slot;
			dragItem = _event.item;
			_event.button.SetDraggedImage(_event.slot, _event.item);
			GameManager.interfaceManager.ItemDragIsHappening = true;
		}
		_event.button.SetDragPosition(GameManager.interfaceManager.MousePosition);
	}

	/// <summary>
	/// Dropped on another slot: the item moves there when the slot can hold it. A targeted item
	/// that is not cast by dragging (a seal) is used on the slot's item instead.
	/// </summary>
	public virtual void ProcessGameEvent(InventoryDragReleaseEvent _event)
	{
		if (dragItem == null || _event.slot == dragSlot)
		{
			return;
		}
		if (dragItem.IsTargeted && !dragItem.CanBeDragCasted)
		{
			mouseOverSlot = _event.slot;
			EventManager.AddEvent(new InventoryTryUseItemEvent(dragSlot, dragItem));
		}
		else if (_event.slot.CanHoldItem(dragItem))
		{
			dragSlot.RemoveItem(dragItem);
			_event.slot.AddItem(dragItem);
		}
		dragItem = null;
	}

	/// <summary>
	/// Every drag ends here. An item let go on the conversion bar is converted; one that can be
	/// cast by dragging and is let go on the grid is fired at the enemy or cell there, and another
	/// targeted one (a seal) is used on the cell there.
	/// </summary>
	public virtual void ProcessGameEvent(InventoryDragReleaseAbortedEvent _event)
	{
		InterfaceManager manager = GameManager.interfaceManager;
		PlayerObject player = GameManager.player;
		GridPos pos = new GridPos(manager.MouseGridX, manager.MouseGridY);
		GridLevel grid = GameManager.gridManager.CurrentGrid;
		if (dragItem != null && ((PlayerInventoryPanel)manager.PanelStack.GetPanel(0)).IsOverConversionBar(manager.MousePosition))
		{
			int amount = dragItem.ConvertPerCharge ? dragItem.ConversionValue * dragItem.Charges : dragItem.ConversionValue;
			EventManager.AddEvent(new PlayerConvertItemEvent(player, dragItem, amount));
		}
		else if (dragItem != null && dragItem.CanBeDragCasted && grid.InBounds(pos) && grid.IsRevealed(pos.x, pos.y))
		{
			if (grid.IsEnemy(pos.x, pos.y))
			{
				EventManager.AddEvent(new FireItemAtEnemyEvent(dragItem, grid.GetEnemy(pos.x, pos.y)));
			}
			else
			{
				EventManager.AddEvent(new FireItemAtGridEvent(dragItem, pos));
			}
		}
		else if (dragItem != null && dragItem.IsTargeted && grid.InBounds(pos))
		{
			EventManager.AddEvent(new InventoryTryUseItemEvent(dragSlot, dragItem));
		}
		dragItem = null;
		manager.ItemDragIsHappening = false;
		EventManager.AddEvent(new InventoryDragFinishEvent());
		EventManager.AddEvent(new UIRefreshTabPanelsEvent());
	}

	public virtual void ProcessGameEvent(FireItemAtEnemyEvent _event)
	{
		FireItemAt(_event.item, new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY));
	}

	public virtual void ProcessGameEvent(FireItemAtGridEvent _event)
	{
		FireItemAt(_event.item, _event.gridPos);
	}

	/// <summary>
	/// The item is used as a click on it would; one aimed at enemies or walls is then aimed at the
	/// cell as a click there aims it.
	/// </summary>
	protected void FireItemAt(InventoryItem _item, GridPos _pos)
	{
		if (!_item.CanUseNow())
		{
			return;
		}
		_item.UseItem();
		if (_item.CanBeUsedOnEnemies() || _item.CanBeUsedOnWalls())
		{
			EventManager.AddEvent(new GridClickEvent(_pos, true));
		}
	}
}
