/*
 * Holds one profile's saved state: the town's build events, quest and advisor progress, locker,
 * trophy and codex contents, gold and player settings. A new profile comes from the parameterless
 * constructor with defaults and a fresh random id. The copy constructor makes a snapshot whose
 * collections can be added to or cleared without touching the source. Some state sits in public
 * fields and also has read-only properties; the rest is private and reached only through get/set
 * properties.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// A profile as written to disk. kingdomBuilderList holds the events that built the town;
/// replaying them in order rebuilds it; completeQuests names the quests finished. The rest are
/// the kingdom's gold, lockers, codex, settings and bookkeeping stamps.
/// </summary>
[Serializable]
public class SaveData
{
	public string profileName;
	/// <summary>
	/// Copies made by the copy constructor keep this id, so every snapshot of one profile shares
	/// it.
	/// </summary>
	public string uniqueSaveID;
	public List<GameEvent> kingdomBuilderList;

	/// <summary>
	/// SaveKingdomOutOfOrderEvent handling overwrites this with the event's stamp just before
	/// writing; a new profile starts at 0.
	/// </summary>
	public int orderStamp;
	public int orderStampUpload;

	public bool tutorialEnabled;
	public bool newQuests;
	public bool newPuzzles;
	public bool autoAdvance;
	public bool raceClassSorting;
	/// <summary>
	/// Starts as a new empty TypeWrapper rather than null.
	/// </summary>
	public TypeWrapper goldenMultiplierDungeon;
	public int advisorTasksCompleted;
	public List<Type> completeQuests;

	/// <summary>
	/// These private fields have no public field form; outside code reaches them only through the
	/// get/set properties below.
	/// </summary>
	int kingdomGold;
	/// <summary>
	/// A new profile fills exactly three slots.
	/// </summary>
	TaskBase[] advisorTaskArray;
	List<TypeWrapper> lockerItems;
	List<TypeWrapper> lockerDestroyedItems;
	Dictionary<Type, int> monsterTrophyValues;
	Dictionary<string, int> encouragementValues;
	List<string> codexEntries;
	List<string> codexEntriesNew;

	float volumeMaster;
	float volumeEffects;
	float volumeMusic;
	float selectorOpacity;

	SelectModeEnum attackMode;
	DragModeEnum dragMode;
	FilterModeEnum filterMode;
	EnemySelectEnum enemyButtonMode;
	RadialModeEnum radialMode;
	DeselectOnMoveEnum deselectOnMoveMode;

	/// <summary>
	/// Read-only views over public fields, which callers can still assign directly, as
	/// SaveLoadHandler does with profileName and orderStamp.
	/// </summary>
	public string ProfileName { get { return profileName; } }
	public string UniqueSaveID { get { return uniqueSaveID; } }
	public List<GameEvent> KingdomBuilderList { get { return kingdomBuilderList; } }
	public bool AutoAdvance { get { return autoAdvance; } }
	public bool RaceClassSorting { get { return raceClassSorting; } }
	public TypeWrapper GoldenMultiplierDungeon { get { return goldenMultiplierDungeon; } }

	public int KingdomGold { get { return kingdomGold; } set { kingdomGold = value; } }
	public TaskBase[] AdvisorTaskArray { get { return advisorTaskArray; } set { advisorTaskArray = value; } }
	public List<TypeWrapper> LockerItems { get { return lockerItems; } set { lockerItems = value; } }
	public List<TypeWrapper> LockerDestroyedItems { get { return lockerDestroyedItems; } set { lockerDestroyedItems = value; } }
	public Dictionary<Type, int> MonsterTrophyValues { get { return monsterTrophyValues; } set { monsterTrophyValues = value; } }
	public Dictionary<string, int> EncouragementValues { get { return encouragementValues; } set { encouragementValues = value; } }
	public List<string> CodexEntries { get { return codexEntries; } set { codexEntries = value; } }
	public List<string> CodexEntriesNew { get { return codexEntriesNew; } set { codexEntriesNew = value; } }

	public float VolumeMaster { get { return volumeMaster; } set { volumeMaster = value; } }
	public float VolumeEffects { get { return volumeEffects; } set { volumeEffects = value; } }
	public float VolumeMusic { get { return volumeMusic; } set { volumeMusic = value; } }
	public float SelectorOpacity { get { return selectorOpacity; } set { selectorOpacity = value; } }

	public SelectModeEnum AttackMode { get { return attackMode; } set { attackMode = value; } }
	public DragModeEnum DragMode { get { return dragMode; } set { dragMode = value; } }
	public FilterModeEnum FilterMode { get { return filterMode; } set { filterMode = value; } }
	public EnemySelectEnum EnemyButtonMode { get { return enemyButtonMode; } set { enemyButtonMode = value; } }
	public RadialModeEnum RadialMode { get { return radialMode; } set { radialMode = value; } }
	public DeselectOnMoveEnum DeselectOnMoveMode { get { return deselectOnMoveMode; } set { deselectOnMoveMode = value; } }

	/// <summary>
	/// A new profile: no town yet, the tutorial on, full volume and the three starting advisor
	/// tasks.
	/// </summary>
	public SaveData()
	{
		// Empty until the caller sets it; SaveLoadHandler.NewProfile assigns the real name right
		// after construction.
		profileName = string.Empty;
		// Guid.NewGuid returns a new random value on each call, so no two new profiles share an
		// id.
		uniqueSaveID = Guid.NewGuid().ToString();
		kingdomBuilderList = new List<GameEvent>();
		completeQuests = new List<Type>();
		tutorialEnabled = true;
		goldenMultiplierDungeon = new TypeWrapper();

		// Each slot starts as a kill task for one monster type: Goblin, Warlock and MeatMan, in
		// that order.
		advisorTaskArray = new TaskBase[3];
		advisorTaskArray[0] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Goblin)));
		advisorTaskArray[1] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Warlock)));
		advisorTaskArray[2] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(MeatMan)));

		lockerItems = new List<TypeWrapper>();
		lockerDestroyedItems = new List<TypeWrapper>();
		monsterTrophyValues = new Dictionary<Type, int>();
		encouragementValues = new Dictionary<string, int>();
		codexEntries = new List<string>();
		codexEntriesNew = new List<string>();

		// Volumes and selector opacity start at 1, the top of their range; gold, stamps and the
		// mode settings keep their type defaults.
		volumeMaster = 1f;
		volumeEffects = 1f;
		volumeMusic = 1f;
		selectorOpacity = 1f;
	}

	/// <summary>
	/// Copies _other. The lists and dictionaries are copied too, so clearing or adding to the
	/// copy leaves _other as it was.
	/// </summary>
	public SaveData(SaveData _other)
	{
		// No null checks here: a null collection in _other makes the List or Dictionary
		// constructor throw ArgumentNullException.
		profileName = _other.profileName;
		uniqueSaveID = _other.uniqueSaveID;
		// A new list holds the same GameEvent objects, so changing an event seen through one save
		// changes it in both.
		kingdomBuilderList = new List<GameEvent>(_other.kingdomBuilderList);
		completeQuests = new List<Type>(_other.completeQuests);
		orderStamp = _other.orderStamp;
		orderStampUpload = _other.orderStampUpload;
		tutorialEnabled = _other.tutorialEnabled;
		newQuests = _other.newQuests;
		newPuzzles = _other.newPuzzles;
		autoAdvance = _other.autoAdvance;
		raceClassSorting = _other.raceClassSorting;
		// Assigned as is, not rebuilt like the collections.
		goldenMultiplierDungeon = _other.goldenMultiplierDungeon;
		advisorTasksCompleted = _other.advisorTasksCompleted;

		kingdomGold = _other.kingdomGold;
		// Clone gives a new array that holds the same TaskBase objects as the source.
		advisorTaskArray = (TaskBase[])_other.advisorTaskArray.Clone();
		lockerItems = new List<TypeWrapper>(_other.lockerItems);
		lockerDestroyedItems = new List<TypeWrapper>(_other.lockerDestroyedItems);
		// The dictionaries are rebuilt entry by entry, so adding or removing keys in one leaves
		// the other unchanged.
		monsterTrophyValues = new Dictionary<Type, int>(_other.monsterTrophyValues);
		encouragementValues = new Dictionary<string, int>(_other.encouragementValues);
		codexEntries = new List<string>(_other.codexEntries);
		codexEntriesNew = new List<string>(_other.codexEntriesNew);

		volumeMaster = _other.volumeMaster;
		volumeEffects = _other.volumeEffects;
		volumeMusic = _other.volumeMusic;
		selectorOpacity = _other.selectorOpacity;

		attackMode = _other.attackMode;
		dragMode = _other.dragMode;
		filterMode = _other.filterMode;
		enemyButtonMode = _other.enemyButtonMode;
		radialMode = _other.radialMode;
		deselectOnMoveMode = _other.deselectOnMoveMode;
	}
}
