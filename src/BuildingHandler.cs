/*
 * Handles the life cycle of kingdom buildings and dungeon buildings: spawning, setup, upgrades,
 * demolition, slot purchases and loads, and the special-edition goat glade buildings. Most
 * handlers walk KingdomManager.kingdom.Buildings or Dungeons, match entries by exact runtime type,
 * change them, and record the triggering event with KingdomManager.AddSaveEvent. While InfoCarrier
 * reports loading, gold changes, saves and layer refreshes are skipped. The maxGlade field
 * remembers the highest glade level requested and drives ResolveSpecialEditionEvent, while the
 * timer merges setup animations into one delayed UIAnimationEndedEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;

public class BuildingHandler : GameEventHandler
{
	/// <summary>
	/// This timer is shared by both setup handlers through SetTimer, so overlapping setups produce
	/// a single animation-ended event.
	/// </summary>
	private TimerObject timer;
	/// <summary>
	/// -1 means no glade spawn has been requested; otherwise it holds 0 or 1, the highest glade
	/// level seen by BuildingSpawnEvent, and it only rises.
	/// </summary>
	private int maxGlade = -1;

    public BuildingHandler() : base(1)
    {
        // Registers the event types this handler receives; each one has a matching
        // ProcessGameEvent overload below.
        typeList.Add(typeof(BuildingUpgradeEvent));
        typeList.Add(typeof(AllowBuildingUpgradeEvent));
		typeList.Add(typeof(BuildingSpawnEvent));
		typeList.Add(typeof(BuildingSetupEvent));
        typeList.Add(typeof(BuildingDemolishEvent));
        typeList.Add(typeof(CheckBuildingDependenciesEvent));
        typeList.Add(typeof(ClickSlotEvent));
		typeList.Add(typeof(RefreshExplorersGuildEvent));

		typeList.Add(typeof(DungeonBuildingSpawnEvent));
		typeList.Add(typeof(DungeonBuildingSetupEvent));
		typeList.Add(typeof(DungeonBuildingDemolishEvent));

        typeList.Add(typeof(SlotPurchaseEvent));
        typeList.Add(typeof(LoadSlotEvent));
        typeList.Add(typeof(LockerSlotAddEvent));
        typeList.Add(typeof(ResolveSpecialEditionEvent));
    }

	public virtual void ProcessGameEvent(ResolveSpecialEditionEvent _event)
	{
		// Outside the special edition, every glade building is demolished. Matches are collected
		// first because removing from Buildings inside its own foreach would break the
		// enumeration.
		if (!InfoCarrier.GetInfoCarrier().SpecialEdition)
		{
			List<BuildingBase> toRemove = new List<BuildingBase>();
			foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
			{
				if (building.GetType() == typeof(GoatGlade_lvl0) || building.GetType() == typeof(GoatGlade_lvl1))
				{
					toRemove.Add(building);
				}
			}
			foreach (BuildingBase buildingBase in toRemove)
			{
				buildingBase.Demolish();
				KingdomManager.kingdom.Buildings.Remove(buildingBase);
			}
		}
		else
		{
			// In the special edition, only the glade matching maxGlade is respawned if it is
			// absent. For example, with maxGlade 1 and only lvl0 present, lvl1 is spawned; with
			// maxGlade -1, nothing is spawned.
			bool glade0Built = false, glade1Built = false;
			foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
			{
				if (building.GetType() == typeof(GoatGlade_lvl0) )
				{
					glade0Built = true;
				}
				if(building.GetType() == typeof(GoatGlade_lvl1))
				{
					glade1Built = true;
				}
			}
			if (maxGlade==0 && !glade0Built)
			{
				EventManager.AddEvent(new BuildingSpawnEvent(typeof(GoatGlade_lvl0)));
			}
			if (maxGlade==1 && !glade1Built)
			{
				EventManager.AddEvent(new BuildingSpawnEvent(typeof(GoatGlade_lvl1)));
			}
		}
	}

	public virtual void ProcessGameEvent(BuildingUpgradeEvent _event)
	{
		// Takes the first building of exactly the requested type; subclasses do not match.
		BuildingBase a = null;
		foreach (BuildingBase b in KingdomManager.kingdom.Buildings)
		{
			if (b.GetType() == _event.BuildingType.Type) 
			{ 
				a = b; 
				break; 
			}
		}
		if (a != null)
		{
			// While loading, the gold check is bypassed, and the cost is not deducted further down
			// either.
			if (KingdomManager.kingdom.Gold >= a.UpgradeCost || InfoCarrier.GetInfoCarrier().IsLoading)
			{
                bool upgradeAllowed = true;
                // Bank_lvl3 cannot be upgraded once GoldAllowance reaches 30; 29 still allows it.
                if (_event.BuildingType.Type == typeof(Bank_lvl3) && InfoCarrier.GetInfoCarrier().GoldAllowance >= 30)
                {
                    upgradeAllowed = false;
                }
                if (upgradeAllowed)
                {
                    a.Upgrade();
                    KingdomManager.AddSaveEvent(_event);
                    if (!InfoCarrier.GetInfoCarrier().IsLoading)
                    {
                        EventManager.AddEvent(new AddKingdomGoldEvent(-a.UpgradeCost));
                        // The save goes to the end of the queue so that it runs after the gold
                        // change queued just before it.
                        EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().SaveData.profileName, _event.GetType()));
                    }
                }
			}
		}
	}

	public virtual void ProcessGameEvent(RefreshExplorersGuildEvent _event)
	{
		// Both Explorer Guild levels are looked up separately, and each one present rebuilds its
		// overlay buttons and puzzle.
		BuildingBase b = KingdomManager.kingdom.GetBuilding<ExplorerGuild>();
		if (b != null)
		{
			b.SetupRaceClassOverlayButtons();
			((ExplorerGuild)b).GatherPuzzle();
		}
		b = KingdomManager.kingdom.GetBuilding<ExplorerGuild_lvl2>();
		if (b != null)
		{

			b.SetupRaceClassOverlayButtons();
			((ExplorerGuild)b).GatherPuzzle();
		}
	}

	public virtual void ProcessGameEvent(AllowBuildingUpgradeEvent _event)
	{
		// Every building of exactly that type is unlocked and has its panel refreshed.
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.GetType() == _event.buildingType) 
			{ 
				building.CanUpgrade = true;
                building.BuildingPanel.RefreshPanel();
			}
		}
	}

    public virtual void ProcessGameEvent(CheckBuildingDependenciesEvent _event)
    {
        foreach (QuestBase quest in KingdomManager.questManager.CurrentQuests)
        {
            if (quest.Active && quest.Buildings.Count > 0)
            {
                // Works on a copy so that removals do not alter quest.Buildings; Remove drops one
                // matching entry per owned building.
                List<Type> toCheck = new List<Type>();
                toCheck.AddRange(quest.Buildings);

                foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
                {
                    if (toCheck.Contains(building.GetType()))
                    {
                        toCheck.Remove(building.GetType());
                    }
                }
                // A quest completes when all required types are built, or, with AnyOneBuilding,
                // when at least one is. For example, with 3 required and 1 built, toCheck holds 2,
                // which is less than 3.
                if (toCheck.Count == 0 || (toCheck.Count<quest.Buildings.Count && quest.AnyOneBuilding))
                {
                    quest.Complete = true;
                    // One state change is queued for each quest that completes in this pass.
                    EventManager.AddEvent(new SetStateEvent(KingdomState.QuestCompletion));
                }
            }
        }
    }

	public virtual void ProcessGameEvent(BuildingSpawnEvent _event)
	{
		bool notBuilt = true;

		// A null type is rejected before maxGlade is touched.
		if (_event.buildingType.Type == null)
		{
			return;
        }

		// Each glade level raises maxGlade only the first time it is requested, even if the
		// building already exists, and queues a resolve at the end of the queue. Requesting lvl1
		// and then lvl0 leaves maxGlade at 1.
		if (_event.buildingType.Type == typeof(GoatGlade_lvl0) && maxGlade < 0)
		{
			maxGlade = Mathf.Max(maxGlade, 0);
			EventManager.AddEventAtEndOfQueue(new ResolveSpecialEditionEvent());
		}
		if (_event.buildingType.Type == typeof(GoatGlade_lvl1) && maxGlade < 1)
		{
			maxGlade = Mathf.Max(maxGlade, 1);
			EventManager.AddEventAtEndOfQueue(new ResolveSpecialEditionEvent());
		}

        // Duplicate check by exact type; an existing building makes the spawn do nothing further.
        foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.GetType() == _event.buildingType.Type) 
			{ 
				notBuilt = false; 
			}
		}

		if (notBuilt) 
		{
            // The instance is built first so that its SeriesBuildings list can be checked against
            // what is already owned.
            BuildingBase buildingBase = (BuildingBase)InstanceBuilder.Build(_event.BuildingType.Type);
            bool seriesBuilt = false;
            foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
            {
                // If any building of the same series already exists, the new instance is
                // demolished and never set up.
                if (buildingBase.SeriesBuildings.Contains(building.GetType()))
                {
                    seriesBuilt = true;
                }
            }
            if (seriesBuilt)
            {
                buildingBase.Demolish();
            }
            else
            {
                // The new building is handed to the UI setup event; this method does not add it to
                // Buildings itself.
                EventManager.AddEvent(new UIBuildingSetupEvent(buildingBase));
                KingdomManager.AddSaveEvent(_event);

                if (!InfoCarrier.GetInfoCarrier().IsLoading)
                {
                    EventManager.AddEvent(new LayerSetUpdateEvent(KingdomManager.interfaceManager.KingdomPanel.LayerSet));
                }
            }
        }
	}

	public virtual void ProcessGameEvent(BuildingSetupEvent _event)
	{
        // Setup starts or extends the shared animation timer before the building is set up.
        SetTimer();

		_event.building.SetupBuilding();
        EventManager.AddEvent(new DungeonRunRecheckAvailabilityEvent());
        // The dependency check is queued at the end so that it runs after the other pending
        // events, including further setups.
        EventManager.AddEventAtEndOfQueue(new CheckBuildingDependenciesEvent(_event.building));
	}

	public virtual void ProcessGameEvent(DungeonBuildingSpawnEvent _event)
	{
		bool notBuilt = true;

		foreach (DungeonBuildingBase building in KingdomManager.kingdom.Dungeons)
		{
			if (building.GetType() == _event.dungeonBuildingType) 
			{ 
				notBuilt = false; 
			}
		}

		if (notBuilt) 
		{
			// Dungeons are created through their parameterless constructor and added to Dungeons
			// right away, unlike ordinary buildings.
			ConstructorInfo constructor = _event.dungeonBuildingType.GetConstructor(Type.EmptyTypes);
			DungeonBuildingBase building = (DungeonBuildingBase)constructor.Invoke(null);
            building.ShouldAnimate = _event.shouldAnimate;
			KingdomManager.kingdom.Dungeons.Add(building);

			EventManager.AddEvent(new UIDungeonBuildingSetupEvent(building));
			KingdomManager.AddSaveEvent(_event);

			if (!InfoCarrier.GetInfoCarrier().IsLoading)
			{
				EventManager.AddEvent(new LayerSetUpdateEvent(KingdomManager.interfaceManager.MainMapPanel.LayerSet));
			}
		}
	}

	public virtual void ProcessGameEvent(DungeonBuildingSetupEvent _event)
	{	
		SetTimer();
		
		_event.building.SetupDungeon();
	}

    public virtual void ProcessGameEvent(BuildingDemolishEvent _event)
    {
        // Demolishes every building of that type in two passes, so the list is not changed while
        // it is being enumerated; the save event is only recorded if something was removed.
        List<BuildingBase> toRemove = new List<BuildingBase>();
        foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
        {
            if (building.GetType() == _event.buildingType.Type)
            {
                toRemove.Add(building);
            }
        }
        foreach (BuildingBase buildingBase in toRemove)
        {
            buildingBase.Demolish();
            KingdomManager.kingdom.Buildings.Remove(buildingBase);
        }
        if (toRemove.Count > 0)
        {
            KingdomManager.AddSaveEvent(_event);
        }
    }

	public virtual void ProcessGameEvent(DungeonBuildingDemolishEvent _event)
	{
		List<DungeonBuildingBase> toRemove = new List<DungeonBuildingBase>();
		foreach (DungeonBuildingBase building in KingdomManager.kingdom.Dungeons)
		{
			if (building.GetType() == _event.dungeonBuildingType)
			{
				toRemove.Add(building);
			}
		}
		foreach (DungeonBuildingBase buildingBase in toRemove)
		{
		    // The event's animation flag is applied before Demolish so that the demolition uses
		    // it.
		    buildingBase.ShouldAnimate = _event.shouldAnimate;
            buildingBase.Demolish();
			
			KingdomManager.kingdom.Dungeons.Remove(buildingBase);
			if (KingdomManager.kingdom.RandomDungeons.Contains(buildingBase))
			{
				KingdomManager.kingdom.RandomDungeons.Remove(buildingBase);

			}
			// Each dungeon run stored on the removed dungeon is queued for reattachment.
			foreach(DungeonRunSaveData ds in buildingBase.DungeonRuns)
			{
				EventManager.AddEvent(new DungeonRunAttachEvent(ds)); 
			}
		}
	}

    public virtual void ProcessGameEvent(ClickSlotEvent _event)
    {
        // Clicks are ignored during the daily dungeon, or while more than one ClickSlotEvent is
        // still unprocessed.
        if (InfoCarrier.GetInfoCarrier().DailyDungeon || EventManager.GetUnProcessessedEventsByType<ClickSlotEvent>().Count > 1)
        {
            return;
        }
        _event.slot.Activate(_event.building, _event.panel);
    }

    public virtual void ProcessGameEvent(SlotPurchaseEvent _event)
    {
        BuildingSlot placeToAddSlot = null;
        BuildingBase b = null;
        foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
        {
            if (building.GetType() == _event.buildingType.Type)
            {
                b = building;
                break;
            }
        }
        if(b == null)
        {
            return; 
        }
        // A purchase is rejected if the building already has a slot of exactly this type.
        foreach(BuildingSlot slot in b.Slots)
        {
            if (slot.GetType() == _event.SlotType.Type)
            {
                return;
            }
        }
        // The first plain BuildingSlot is replaced, or failing that the first EmptySlot. Exact
        // type comparison means subclasses of BuildingSlot never count as free.
        foreach(BuildingSlot slot in b.Slots)
        {
            if (slot.GetType() == typeof(BuildingSlot))
            {
                placeToAddSlot = slot;
                break;
            }
        }
        if (placeToAddSlot == null)
        {
           
            foreach (BuildingSlot slot in b.Slots)
            {
                if (slot.GetType() == typeof(EmptySlot))
                {
                    placeToAddSlot = slot;
                    break;
                }

            }
        }
        if (placeToAddSlot == null)
        {
            return;
        }

        // A null slot type is only checked after the search, and it leaves the building unchanged.
        if (_event.SlotType.Type == null)
        {
            return;
        }

        BuildingSlot newSlot = (BuildingSlot)InstanceBuilder.Build(_event.SlotType.Type);
        KingdomManager.AddSaveEvent(_event);
        b.Slots.Remove(placeToAddSlot);
        // The new slot is appended to the end of the list rather than put where the replaced slot
        // was.
        b.Slots.Add(newSlot);
        if (!InfoCarrier.GetInfoCarrier().IsLoading)
        {
            b.ShowBuildingPanel(false);
            EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
        }
        // The button refreshes run even while loading; only the panel and the save are skipped.
        EventManager.AddEvent(new HideMouseOverButtonEvent());
        b.SetupPrepOverlayButtons();
    }

    public virtual void ProcessGameEvent(LockerSlotAddEvent _event)
    {
        BuildingBase b = null;
        foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
        {
            if (building.GetType() == typeof(AdventurersGuild_lvl3))
            {
                b = building;
                break;
            }
        }
        if (b == null)
        {
            return;
        }
        // AdventurersGuild_lvl3 is capped at 9 slots in total, counting every slot type, not just
        // lockers.
        if (b.Slots.Count >= 9)
        {
            return;
        }
        BuildingSlot newSlot = new LockerSlot();
        KingdomManager.AddSaveEvent(_event);
        b.Slots.Add(newSlot);
        if (!InfoCarrier.GetInfoCarrier().IsLoading)
        {
            b.ShowBuildingPanel(false);
            EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
        }
        EventManager.AddEvent(new HideMouseOverButtonEvent());
        b.SetupPrepOverlayButtons();
    }

    public virtual void ProcessGameEvent(LoadSlotEvent _event)
    {
        BuildingBase b = null;
        foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
        {
            // The saved type name is resolved on each iteration, and there is no break, so the
            // last match wins; a name that does not resolve matches nothing and the load is
            // dropped.
            if (building.GetType() == Type.GetType(_event.buildingType))
            {
                b = building;
            }
        }
        if(b == null)
        {
            return;
        }
        BuildingSlot slotToRemove = null;
        foreach (BuildingSlot buildingSlot in b.Slots)
        {
            // The first qualifying slot in list order is replaced: a plain or empty slot always
            // qualifies, and a LockerSlot qualifies only when it holds no item and the incoming
            // slot is a LockerSlot or LockerSlot_reclaim.
            if (buildingSlot.GetType() == typeof(BuildingSlot) || buildingSlot.GetType() == typeof(EmptySlot))
            {
                slotToRemove = buildingSlot;
                break;
            }
            if(buildingSlot.GetType() == typeof(LockerSlot))
            {
                if(_event.newSlot.GetType() == typeof(LockerSlot_reclaim)|| _event.newSlot.GetType() == typeof(LockerSlot))
                {
                    if (buildingSlot.Item == null)
                    {
                        slotToRemove = buildingSlot;
                        break;
                    }
                }
            }
        }
        if(slotToRemove == null)
        {
            return;
        }
        b.Slots.Remove(slotToRemove);
        b.Slots.Add(_event.newSlot);
        b.SetupPrepOverlayButtons();
        KingdomManager.interfaceManager.RefreshBuildingPanels();
    }

	/// <summary>
	/// While loading, the animation-ended event fires at once. Otherwise one 2-second timer is
	/// created, and each later setup resets it, so setups at 0s and 1.5s yield a single event at
	/// about 3.5s.
	/// </summary>
	private void SetTimer()
	{
		if (InfoCarrier.GetInfoCarrier().IsLoading)
		{
			EventManager.AddEvent(new UIAnimationEndedEvent());
		}
		else if (timer == null || timer.IsFinished)
		{
			timer = TimerObject.CreateNew(2.0f, new UIAnimationEndedEvent());
		}
		else
		{
			timer.ResetTimer(2.0f);
		}
	}
}
