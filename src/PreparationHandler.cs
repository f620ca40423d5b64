/// <summary>
/// Keeps the preparations chosen for the next run (one per building, the Witch's potion too) and
/// clears bought preparation slots.
/// </summary>
public class PreparationHandler : GameEventHandler
{
	public PreparationHandler()
		: base(1)
	{
		typeList.Add(typeof(RemovePrepEvent));
		typeList.Add(typeof(SetPotionPrepEvent));
		typeList.Add(typeof(SlotClearEvent));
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
