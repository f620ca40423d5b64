using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the quests under way and the types of those finished. Each class has three challenge
/// quests (bronze, silver, gold); a quest may also tie the run to one dungeon and some classes.
/// </summary>
public class QuestManager : MonoBehaviour
{
	static readonly Dictionary<Type, Type[]> classQuests = new Dictionary<Type, Type[]>
	{
		{ typeof(ClassMonk), new Type[] { typeof(EasyMonkQuest), typeof(MonkQuest_02), typeof(MonkQuest_03) } },
		{ typeof(ClassBloodMage), new Type[] { typeof(EasyBloodMageQuest), typeof(BloodMageQuest_02), typeof(BloodMageQuest_03) } },
		{ typeof(ClassFighter), new Type[] { typeof(EasyFighterQuest), typeof(FighterQuest_02), typeof(FighterQuest_03) } },
		{ typeof(ClassBerserker), new Type[] { typeof(EasyBerserkerQuest), typeof(BerserkerQuest_02), typeof(BerserkerQuest_03) } },
		{ typeof(ClassRogue), new Type[] { typeof(EasyRogueQuest), typeof(RogueQuest_02), typeof(RogueQuest_03) } },
		{ typeof(ClassAssassin), new Type[] { typeof(EasyAssassinQuest), typeof(AssassinQuest_01), typeof(AssassinQuest_03) } },
		{ typeof(ClassPriest), new Type[] { typeof(EasyPriestQuest), typeof(PriestQuest_02), typeof(PriestQuest_03) } },
		{ typeof(ClassPaladin), new Type[] { typeof(EasyPaladinQuest), typeof(PaladinQuest_02), typeof(PaladinQuest_03) } },
		{ typeof(ClassWizard), new Type[] { typeof(EasyWizardQuest), typeof(WizardQuest_02), typeof(WizardQuest_03) } },
		{ typeof(ClassThief), new Type[] { typeof(EasyThiefQuest), typeof(ThiefQuest_02), typeof(ThiefQuest_03) } },
		{ typeof(ClassSorcerer), new Type[] { typeof(EasySorcererQuest), typeof(SorcererQuest_02), typeof(SorcererQuest_03) } },
		{ typeof(ClassWarlord), new Type[] { typeof(EasyWarlordQuest), typeof(WarlordQuest_02), typeof(WarlordQuest_03) } },
		{ typeof(ClassCrusader), new Type[] { typeof(EasyCrusaderQuest), typeof(CrusaderQuest_02), typeof(CrusaderQuest_03) } },
		{ typeof(ClassTransmuter), new Type[] { typeof(EasyTransmuterQuest), typeof(TransmuterQuest_02), typeof(TransmuterQuest_03) } },
		{ typeof(ClassTinker), new Type[] { typeof(EasyTinkerQuest), typeof(TinkerQuest_02), typeof(TinkerQuest_03) } },
	};

	List<QuestBase> currentQuests = new List<QuestBase>();
	List<Type> completeQuests = new List<Type>();

	public List<QuestBase> CurrentQuests { get { return currentQuests; } }
	public List<Type> CompleteQuests { get { return completeQuests; } }

	/// <summary>
	/// Starts a quest of _questType unless one is already under way or finished (null then, so
	/// the quest is saved once).
	/// </summary>
	public QuestBase AddQuest(Type _questType)
	{
		if (completeQuests.Contains(_questType))
		{
			return null;
		}
		foreach (QuestBase quest in currentQuests)
		{
			if (quest.GetType() == _questType)
			{
				return null;
			}
		}
		QuestBase newQuest = (QuestBase)InstanceBuilder.Build(_questType);
		currentQuests.Add(newQuest);
		return newQuest;
	}

	/// <summary>
	/// Moves _quest to the finished list and queues its completion events.
	/// </summary>
	public void CompleteQuest(QuestBase _quest)
	{
		_quest.Complete = true;
		currentQuests.Remove(_quest);
		if (!completeQuests.Contains(_quest.GetType()))
		{
			completeQuests.Add(_quest.GetType());
		}
		foreach (GameEvent completionEvent in _quest.CompletionEvents)
		{
			EventManager.AddEvent(completionEvent);
		}
	}

	/// <summary>
	/// The bronze, silver and gold challenge quests of _class, or none for a class without
	/// challenges.
	/// </summary>
	public Type[] GetClassQuests(Type _class)
	{
		Type[] quests;
		if (_class != null && classQuests.TryGetValue(_class, out quests))
		{
			return quests;
		}
		return new Type[0];
	}

	/// <summary>
	/// The kingdom's dungeons _quest can be played in; empty when the quest names no dungeon,
	/// so any dungeon will do.
	/// </summary>
	public List<Type> GetViableDungeons(QuestBase _quest)
	{
		List<Type> dungeons = new List<Type>();
		if (_quest.Dungeon == null)
		{
			return dungeons;
		}
		foreach (DungeonBuildingBase building in KingdomManager.kingdom.Dungeons)
		{
			if (building.DungeonType == _quest.Dungeon && !dungeons.Contains(building.DungeonType))
			{
				dungeons.Add(building.DungeonType);
			}
		}
		return dungeons;
	}

	/// <summary>
	/// The classes _quest allows in _dungeon: its class list when the dungeon is the quest's
	/// own (or it names none), else none. An empty list leaves every class open.
	/// </summary>
	public List<Type> GetViableClasses(QuestBase _quest, Type _dungeon)
	{
		if (_quest.Dungeon == null || _quest.Dungeon == _dungeon)
		{
			return new List<Type>(_quest.classList);
		}
		return new List<Type>();
	}
}
