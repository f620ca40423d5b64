using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the state of the kingdom and the run being set up: the view (town or map), the chosen
/// dungeon, quest, race and class, and starting the run.
/// </summary>
public class KingdomStateHandler : GameEventHandler
{
	public KingdomStateHandler()
		: base(1)
	{
		typeList.Add(typeof(LoadRunsCompleteEvent));
		typeList.Add(typeof(SetStateEvent));
		typeList.Add(typeof(SetAutoAdvanceEvent));
		typeList.Add(typeof(SetDungeonEvent));
		typeList.Add(typeof(SetQuestEvent));
		typeList.Add(typeof(RaceChoiceEvent));
		typeList.Add(typeof(ClassChoiceEvent));
		typeList.Add(typeof(CheckRaceClassRestrictionEvent));
		typeList.Add(typeof(RandomRunEvent));
		typeList.Add(typeof(ClearSetupEvent));
		typeList.Add(typeof(GoPlayEvent));
	}

	/// <summary>
	/// True when the kingdom holds a building of exactly this type; false outside the kingdom.
	/// </summary>
	public static bool BuildingExists(System.Type _buildingType)
	{
		if (KingdomManager.kingdom == null)
		{
			return false;
		}
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building != null && building.GetType() == _buildingType)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The runs are the last thing a kingdom loads; from here on gold is checked and saves are made,
	/// and the run panel sees the rebuilt buildings.
	/// </summary>
	public virtual void ProcessGameEvent(LoadRunsCompleteEvent _event)
	{
		InfoCarrier.GetInfoCarrier().IsLoading = false;
		KingdomManager.interfaceManager.RefreshPanels();
		if (InfoCarrier.GetInfoCarrier().ReturnedFromDungeon && InfoCarrier.GetInfoCarrier().QuestData != null)
		{
			ComeHome(InfoCarrier.GetInfoCarrier());
		}
	}

	/// <summary>
	/// On the way back from a run: the quests it won are finished and paid, playing a class starts
	/// its challenges, a daily's bonus gold (armed by the day's check) is paid and its toast shown once
	/// a daily has been started (the tasks' turn), the Explorers' Guild offers the race-classes the
	/// won quests unlock, then night falls on the town, when a challenge can be picked for the next
	/// run. A hero back alive shows the Explorers' Guild the puzzle piece the run found.
	/// </summary>
	private void ComeHome(InfoCarrier _carrier)
	{
		foreach (QuestBase runQuest in _carrier.QuestData)
		{
			foreach (QuestBase quest in KingdomManager.questManager.CurrentQuests)
			{
				if (runQuest.Complete && quest.GetType() == runQuest.GetType())
				{
					quest.Complete = true;
				}
			}
		}
		_carrier.QuestData = null;
		foreach (Type challenge in KingdomManager.questManager.GetClassQuests(_carrier.PrevClassChoice))
		{
			EventManager.AddEvent(new QuestAddEvent(challenge));
		}
		if (_carrier.AwardDailyGoldBonus && _carrier.DailyAuthID != string.Empty)
		{
			EventManager.AddEvent(new AddKingdomGoldEvent(DailyRunHandler.dailyBonusGoldReward));
			_carrier.AwardDailyGoldBonus = false;
			_carrier.ShowDailyGoldBonusToast = true;
		}
		EventManager.AddEvent(new SetStateEvent(KingdomState.QuestCompletion));
		EventManager.AddEvent(new RefreshExplorersGuildEvent());
		EventManager.AddEvent(new SetStateEvent(KingdomState.TaskCompletion));
		EventManager.AddEvent(new SetStateEvent(KingdomState.Nightfall));
		if (_carrier.ScoreData.survival)
		{
			EventManager.AddEvent(new UIShowCompletedPuzzleEvent());
		}
	}

	/// <summary>
	/// The map state shows the map, every other state the town; the buildings and dungeons show
	/// the overlay of the new state.
	/// </summary>
	public virtual void ProcessGameEvent(SetStateEvent _event)
	{
		if (_event.newState == KingdomState.QuestCompletion)
		{
			CompleteQuests();
			return;
		}
		KingdomManager.kingdom.CurrentState = _event.newState;
		// A building's panel is taken down when the view moves on from the town's buildings,
		// whose buttons work only in the Building and Nightfall states.
		if (_event.newState != KingdomState.Building && _event.newState != KingdomState.Nightfall)
		{
			EventManager.AddEvent(new UIHideBuildingPanelEvent());
		}
		if (_event.newState == KingdomState.Map)
		{
			EventManager.AddEvent(new UIShowMapEvent());
		}
		else
		{
			EventManager.AddEvent(new UIShowKingdomEvent());
		}
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			building.SetStateOverlay(_event.newState);
		}
		foreach (DungeonBuildingBase dungeon in KingdomManager.kingdom.Dungeons)
		{
			dungeon.SetStateOverlay(_event.newState);
		}
		KingdomManager.interfaceManager.CharInfoPanel.setState(_event.newState);
	}

	/// <summary>
	/// Each quest found complete is finished: its reward is paid and a message tells of it. While
	/// the save replays, quests finished before complete again without paying twice. Out of the
	/// replay the kingdom is saved; it stays in the state it was in.
	/// </summary>
	private void CompleteQuests()
	{
		foreach (QuestBase quest in new List<QuestBase>(KingdomManager.questManager.CurrentQuests))
		{
			if (!quest.Complete)
			{
				continue;
			}
			if (InfoCarrier.GetInfoCarrier().IsLoading)
			{
				quest.ClearCompletionEvents();
			}
			else
			{
				EventManager.AddEvent(new AddKingdomGoldEvent(quest.Reward));
				EventManager.AddEvent(new UIShowMessageEvent(quest.Name + "\n\n" + TextManager.getTextManager().GetText("Quest_Complete")));
			}
			KingdomManager.questManager.CompleteQuest(quest);
		}
		if (!InfoCarrier.GetInfoCarrier().IsLoading)
		{
			EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, typeof(QuestBase)));
		}
		EventManager.AddEvent(new SetStateEvent(KingdomManager.kingdom.CurrentState));
	}

	/// <summary>
	/// The run panel's buttons turn auto advance off for this setup; only its toggle changes the saved choice.
	/// </summary>
	public virtual void ProcessGameEvent(SetAutoAdvanceEvent _event)
	{
		KingdomManager.kingdom.AutoAdvance = _event.autoAdvance;
		if (_event.fromToggle)
		{
			InfoCarrier.GetInfoCarrier().SaveData.autoAdvance = _event.autoAdvance;
		}
	}

	/// <summary>
	/// With auto advance on, picking the dungeon moves on to choosing race and class.
	/// </summary>
	public virtual void ProcessGameEvent(SetDungeonEvent _event)
	{
		InfoCarrier.GetInfoCarrier().Dungeon = _event.dungeon.GetType();
		InfoCarrier.GetInfoCarrier().DungeonName = _event.dungeonName;
		if (_event.advanceState && KingdomManager.kingdom.AutoAdvance)
		{
			EventManager.AddEvent(new SetStateEvent(KingdomState.RaceClassChoice));
		}
		KingdomManager.interfaceManager.RefreshPanels();
	}

	public virtual void ProcessGameEvent(SetQuestEvent _event)
	{
		InfoCarrier.GetInfoCarrier().ActiveQuest = _event.quest;
		KingdomManager.interfaceManager.RefreshPanels();
	}

	public virtual void ProcessGameEvent(RaceChoiceEvent _event)
	{
		InfoCarrier.GetInfoCarrier().RaceChoice = _event.raceType;
		InfoCarrier.GetInfoCarrier().RaceName = _event.raceName;
		KingdomManager.interfaceManager.RefreshPanels();
	}

	public virtual void ProcessGameEvent(ClassChoiceEvent _event)
	{
		InfoCarrier.GetInfoCarrier().ClassChoice = _event.classType;
		InfoCarrier.GetInfoCarrier().ClassName = _event.className;
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// An ordinary race or class button raises this before its own choice: a monster race goes only
	/// with its own class, so after a race-class the race falls back to RaceHuman and the class is
	/// cleared.
	/// </summary>
	public virtual void ProcessGameEvent(CheckRaceClassRestrictionEvent _event)
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		if (KingdomManager.kingdom.RestrictedRaceClassList.Contains(carrier.RaceChoice))
		{
			carrier.RaceChoice = typeof(RaceHuman);
			carrier.RaceName = new RaceHuman(false).Name;
			carrier.ClassChoice = null;
			carrier.ClassName = string.Empty;
		}
	}

	/// <summary>
	/// A dungeon of the map, and a race and class the town's buildings offer, each picked at random.
	/// </summary>
	public virtual void ProcessGameEvent(RandomRunEvent _event)
	{
		List<Type> races = new List<Type>();
		List<Type> classes = new List<Type>();
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			races.AddRange(building.RaceTypes);
			classes.AddRange(building.ClassTypes);
		}
		List<DungeonBuildingBase> dungeons = KingdomManager.kingdom.Dungeons;
		if (races.Count == 0 || classes.Count == 0 || dungeons.Count == 0)
		{
			return;
		}
		DungeonBuildingBase dungeon = dungeons[UnityEngine.Random.Range(0, dungeons.Count)];
		Type race = races[UnityEngine.Random.Range(0, races.Count)];
		Type cls = classes[UnityEngine.Random.Range(0, classes.Count)];
		EventManager.AddEvent(new SetDungeonEvent(dungeon.Dungeon, dungeon.Name, false));
		EventManager.AddEvent(new RaceChoiceEvent(race, ((PlayerRace)InstanceBuilder.Build(race, new object[] { false })).Name));
		EventManager.AddEvent(new ClassChoiceEvent(cls, ((PlayerClass)InstanceBuilder.Build(cls)).Name));
		EventManager.AddEvent(new SetStateEvent(KingdomState.Preparation));
	}

	public virtual void ProcessGameEvent(ClearSetupEvent _event)
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		carrier.Dungeon = null;
		carrier.DungeonName = string.Empty;
		carrier.ActiveQuest = null;
		carrier.RaceChoice = null;
		carrier.RaceName = string.Empty;
		carrier.ClassChoice = null;
		carrier.ClassName = string.Empty;
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			building.CurrentPrep = null;
		}
		KingdomManager.interfaceManager.RefreshPanels();
	}

	/// <summary>
	/// With a dungeon, race and class chosen and the preparations paid for, the run starts: the
	/// preparations and the quests under way go with the carrier, the kingdom is saved without the
	/// preparations' cost, and GameplayScene loads.
	/// </summary>
	public virtual void ProcessGameEvent(GoPlayEvent _event)
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		if (carrier.Dungeon == null || carrier.RaceChoice == null || carrier.ClassChoice == null || KingdomManager.kingdom.Gold < KingdomManager.kingdom.PreparationCost)
		{
			return;
		}
		// A daily played before leaves its shops and monsters in the carrier; a kingdom run has the dungeon's own,
		// its shops selling no vetoed item.
		carrier.ShopCount = 0;
		carrier.ShopItemTypes = carrier.itemTier1.FindAll(type => !KingdomManager.kingdom.VetoItems.Contains(type));
		carrier.PotionItemTypes.Clear();
		carrier.EnemyTypes.Clear();
		carrier.BossTypes.Clear();
		// A kingdom run earns its gold, as a daily does (the score screen pays only a value dungeon's)
		carrier.IsValueDungeon = true;
		// nor its seeded draws (the day board seeds them too): the level is the player's own
		Recipe.Set();
		carrier.Preparations = new List<BuildingSlot>();
		carrier.QuestData = new List<QuestBase>(KingdomManager.questManager.CurrentQuests);
		foreach (BuildingBase building in KingdomManager.kingdom.Buildings)
		{
			if (building.CurrentPrep != null)
			{
				carrier.Preparations.Add(building.CurrentPrep);
			}
		}
		KingdomManager.kingdom.CurrentState = KingdomState.OnMission;
		EventManager.AddEvent(new ReportPrepCostEvent(KingdomManager.kingdom.PreparationCost));
		EventManager.AddEvent(new AddKingdomGoldEvent(-KingdomManager.kingdom.PreparationCost));
		EventManager.AddEvent(new SaveKingdomEvent(carrier.ProfileName, _event.GetType()));
		EventManager.AddEvent(new SwitchSceneEvent("GameplayScene"));
	}
}
