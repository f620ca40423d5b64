using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the preparations chosen for the next run (one per building, the Witch's potion too),
/// clears bought preparation slots and keeps the lockers of the Adventurers' Guild.
/// </summary>
public class PreparationHandler : GameEventHandler
{
	private InventoryItem draggedItem;
	// Locker events that came before the guild was set up; they run again once it is.
	private List<GameEvent> waitingForGuild = new List<GameEvent>();

	public PreparationHandler()
		: base(1)
	{
		typeList.Add(typeof(RemovePrepEvent));
		typeList.Add(typeof(SetPotionPrepEvent));
		typeList.Add(typeof(SlotClearEvent));
		typeList.Add(typeof(UIAnimationEndedEvent));
		typeList.Add(typeof(LockerAddEvent));
		typeList.Add(typeof(LockerKillEvent));
		typeList.Add(typeof(ReclaimLockerEvent));
		typeList.Add(typeof(DragLockerableItemEvent));
		typeList.Add(typeof(DragSlotReleaseEvent));
		typeList.Add(typeof(RealeaseOnLockerEvent));
		typeList.Add(typeof(DragVetoSlotReleaseEvent));
		typeList.Add(typeof(RealeaseOnVetoSlotEvent));
		typeList.Add(typeof(LockerShowPanelEvent));
		typeList.Add(typeof(PrepItemDetailShowEvent));
	}

	private static BuildingBase Guild()
	{
		BuildingBase guild = KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl3>();
		return guild != null ? guild : KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl2>();
	}

	/// <summary>
	/// The first plain locker holding an item of _itemType, or with _itemType null the first empty one; -1 if none.
	/// </summary>
	private static int LockerIndex(BuildingBase _guild, System.Type _itemType)
	{
		for (int i = 0; i < _guild.Slots.Count; i++)
		{
			InventoryItem item = _guild.Slots[i].Item;
			if (_guild.Slots[i].GetType() == typeof(LockerSlot) && (item == null ? _itemType == null : item.GetType() == _itemType))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// A building has been set up; locker events that waited for the guild run now if it is there.
	/// </summary>
	public virtual void ProcessGameEvent(UIAnimationEndedEvent _event)
	{
		if (waitingForGuild.Count > 0 && Guild() != null)
		{
			foreach (GameEvent waiting in waitingForGuild)
			{
				EventManager.AddEvent(waiting);
			}
			waitingForGuild.Clear();
		}
	}

	/// <summary>
	/// The saved item goes back into its locker, by the locker's place among the guild's slots.
	/// </summary>
	public virtual void ProcessGameEvent(LockerAddEvent _event)
	{
		BuildingBase guild = Guild();
		if (guild == null)
		{
			waitingForGuild.Add(_event);
			return;
		}
		LockerSlot locker = _event.lockerIdex < guild.Slots.Count ? guild.Slots[_event.lockerIdex] as LockerSlot : null;
		if (locker != null)
		{
			locker.Item = (InventoryItem)InstanceBuilder.Build(_event.newItemType.Type);
			guild.SetupPrepOverlayButtons();
		}
	}

	/// <summary>
	/// An item lost in a run: its locker becomes a reclaim locker holding it until bought back. A
	/// lost item read from the save, whose locker was saved empty, takes the first empty locker.
	/// </summary>
	public virtual void ProcessGameEvent(LockerKillEvent _event)
	{
		BuildingBase guild = Guild();
		if (guild == null)
		{
			waitingForGuild.Add(_event);
			return;
		}
		int index = LockerIndex(guild, _event.killItemType.Type);
		if (index < 0)
		{
			index = LockerIndex(guild, null);
		}
		if (index < 0)
		{
			return;
		}
		LockerSlot_reclaim reclaim = new LockerSlot_reclaim();
		reclaim.Item = guild.Slots[index].Item != null ? guild.Slots[index].Item : (InventoryItem)InstanceBuilder.Build(_event.killItemType.Type);
		if (guild.CurrentPrep == guild.Slots[index])
		{
			guild.CurrentPrep = null;
		}
		guild.Slots[index] = reclaim;
		guild.SetupPrepOverlayButtons();
	}

	/// <summary>
	/// Buying back a lost item for its price puts it in its locker again; the kingdom is saved and
	/// the achievements look at the lockers.
	/// </summary>
	public virtual void ProcessGameEvent(ReclaimLockerEvent _event)
	{
		BuildingBase guild = Guild();
		if (guild == null || KingdomManager.kingdom.Gold < _event.cost)
		{
			return;
		}
		for (int i = 0; i < guild.Slots.Count; i++)
		{
			if (guild.Slots[i].GetType() == typeof(LockerSlot_reclaim) && guild.Slots[i].Item.GetType() == _event.newItemType.Type)
			{
				LockerSlot locker = new LockerSlot();
				locker.Item = guild.Slots[i].Item;
				guild.Slots[i] = locker;
				EventManager.AddEvent(new AddKingdomGoldEvent(-_event.cost));
				EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
				EventManager.AddEvent(new LockerNotifyAchievementEvent());
				guild.SetupPrepOverlayButtons();
				KingdomManager.interfaceManager.RefreshPanels();
				return;
			}
		}
	}

	public virtual void ProcessGameEvent(DragLockerableItemEvent _event)
	{
		draggedItem = _event.item;
	}

	/// <summary>
	/// An item from the run's loot dropped on a locker goes into it, in place of what it held.
	/// </summary>
	public virtual void ProcessGameEvent(DragSlotReleaseEvent _event)
	{
		if (draggedItem == null || _event.slot.GetType() != typeof(LockerSlot))
		{
			return;
		}
		InventoryItem replaced = _event.slot.Item;
		_event.slot.Item = draggedItem;
		draggedItem = null;
		_event.building.SetupPrepOverlayButtons();
		EventManager.AddEvent(new RealeaseOnLockerEvent(_event.building.Slots.IndexOf(_event.slot), _event.panel, replaced));
	}

	/// <summary>
	/// The locker's new item is kept in the save; the achievements look at the lockers.
	/// </summary>
	public virtual void ProcessGameEvent(RealeaseOnLockerEvent _event)
	{
		EventManager.AddEvent(new LockerNotifyAchievementEvent());
		EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// A shop item dropped on a veto slot of the Bazaar's card is vetoed in that slot.
	/// </summary>
	public virtual void ProcessGameEvent(DragVetoSlotReleaseEvent _event)
	{
		if (draggedItem == null)
		{
			return;
		}
		int index = _event.panel.slotButtons.IndexOf(_event.button);
		EventManager.AddEvent(new VetoItemEvent(draggedItem.GetType(), index));
		EventManager.AddEvent(new RealeaseOnVetoSlotEvent(index, _event.panel));
		draggedItem = null;
	}

	public virtual void ProcessGameEvent(RealeaseOnVetoSlotEvent _event)
	{
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// The run brought back items a locker can keep: the guild's locker card comes to the front.
	/// </summary>
	public virtual void ProcessGameEvent(LockerShowPanelEvent _event)
	{
		_event.panel.ParentPanel.OpenPanel(_event.panel);
	}

	/// <summary>
	/// The item of a locker or of the run's loot is shown on paper beside the card, with the
	/// event's action button when it brings one; the card closes it.
	/// </summary>
	public virtual void ProcessGameEvent(PrepItemDetailShowEvent _event)
	{
		_event.parentPanel.DestroySidePanel();
		ItemInfoPanel info = ItemInfoPanel.CreateNew((InventoryItem)System.Activator.CreateInstance(_event.itemType), ItemInfoDisplayType.full, 5.5f, 1f, 6.2f);
		InfoPanelBase side = new GameObject("PrepItemDetail").AddComponent<InfoPanelBase>();
		side.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(6.5f, info.Height + (_event.actionName != null ? 2.2f : 1f)));
		side.AddChild(info);
		info.transform.localPosition = new Vector3(0.5f, side.Height - info.Height - 0.5f, -0.1f);
		if (_event.actionName != null)
		{
			PaperTextButton action = PaperTextButton.CreateNew(3f, 1f, _event.actionName, 0);
			action.AddEvent(InputEventType.MouseRelease, _event.actionEventType, _event.actionEventArgs);
			side.AddChild(action);
			action.transform.localPosition = new Vector3(1.75f, 0.4f, -0.1f);
		}
		side.transform.position = _event.parentPanel.transform.position + new Vector3(-side.Width - 0.3f, 0f, -1f);
		_event.parentPanel.SidePanel = side;
	}

	public virtual void ProcessGameEvent(RemovePrepEvent _event)
	{
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.CurrentPrep == _event.prep)
			{
				building.CurrentPrep = null;
			}
		}
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// The potion becomes the preparation of the building that sells it, or stops being it.
	/// </summary>
	public virtual void ProcessGameEvent(SetPotionPrepEvent _event)
	{
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.Slots.Contains(_event.slot))
			{
				if (_event.set)
				{
					building.CurrentPrep = _event.slot;
				}
				else if (building.CurrentPrep == _event.slot)
				{
					building.CurrentPrep = null;
				}
			}
		}
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// The bought slot goes back to an unbought placeholder, for the clearing cost; the change is
	/// kept in the save. While loading the save nothing is charged or saved again.
	/// </summary>
	public virtual void ProcessGameEvent(SlotClearEvent _event)
	{
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.GetType() != _event.buildingType.Type)
			{
				continue;
			}
			for (int i = 0; i < building.Slots.Count; i++)
			{
				if (building.Slots[i].GetType() == _event.slotType.Type)
				{
					if (building.CurrentPrep == building.Slots[i])
					{
						building.CurrentPrep = null;
					}
					building.Slots[i] = new BuildingSlot();
					KingdomManager.AddSaveEvent(_event);
					if (!InfoCarrier.GetInfoCarrier().IsLoading)
					{
						EventManager.AddEvent(new AddKingdomGoldEvent(-_event.cost));
						EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
					}
					building.SetupPrepOverlayButtons();
					KingdomManager.interfaceManager.RefreshPanels();
					return;
				}
			}
		}
	}
}
