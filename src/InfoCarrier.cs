/*
 * Holds game-wide settings and session state in one Unity component that persists across scene
 * loads and is reachable through the static GetInfoCarrier. Awake registers the instance, sets
 * defaults and creates most collections, so code that reads lists through this class should run
 * after Awake. Most members are plain property wrappers over private fields with no validation. A
 * few behave differently: EnemySelectButton depends on Controls.MouseMode, SpecialEdition queues
 * an event when set, and RunGuid creates its value lazily. SavePlayerPrefs and LoadPlayerPrefs
 * move the volume levels and selector opacity between PlayerPrefs and the running game, and
 * loading sends the volumes through EventManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Awake makes each instance the static current carrier and keeps it across scene loads, so one
/// instance serves the whole session.
/// </summary>
public class InfoCarrier : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and returned by GetInfoCarrier. It is null until the first Awake runs, and
    /// another InfoCarrier waking later replaces it.
    /// </summary>
    static InfoCarrier currentCarrier;
    /// <summary>
    /// These three start at full value, so they read 1.0 even before preferences are loaded.
    /// LoadPlayerPrefs overwrites SelectorOpacity directly, while the two volume values change only
    /// through their setters.
    /// </summary>
    float volumeMaster = 1.0f;
    float selectorOpacity = 1.0f;
    float effectsVolumeMaster = 1.0f;
    public DateTime DailyDate { get { return dailyDate; } set { dailyDate = value; } }
    /// <summary>
    /// Awake fills this with exactly three tasks, but the setter accepts any array, including one
    /// of another length or null.
    /// </summary>
    public TaskBase[] ActiveAdvisorTasks { get { return activeAdvisorTasks; } set { activeAdvisorTasks = value; } }
    public int AdvisorTasksComplete { get { return advisorTasksComplete; } set { advisorTasksComplete = value; } }
    public bool AwardDailyGoldBonus { get { return awardDailyGoldBonus; } set { awardDailyGoldBonus = value; } }
    public bool ShowDailyGoldBonusToast { get { return showDailyGoldBonusToast; } set { showDailyGoldBonusToast = value; } }
    public SelectModeEnum AttackSelectMode { get { return attackSelectMode; } set { attackSelectMode = value; } }
    public RadialModeEnum RadialMenuMode { get { return radialMenuMode; } set { radialMenuMode = value; } }

    /// <summary>
    /// Outside mouse mode the getter always reports Inverted and the setter discards the value. The
    /// stored choice therefore stays untouched until mouse mode is active again.
    /// </summary>
    public EnemySelectEnum EnemySelectButton
    {
        get
        {
            if (Controls.MouseMode)
                return enemySelectButton;
            else
                return EnemySelectEnum.Inverted;
        }
        set
        {
            if (Controls.MouseMode)
                enemySelectButton = value;
        }
    }
    /// <summary>
    /// Bypasses the MouseMode check in EnemySelectButton. Reading it outside mouse mode returns the
    /// stored choice rather than Inverted, and writing it always takes effect.
    /// </summary>
    public EnemySelectEnum EnemySelectButton_Save { get { return enemySelectButton; } set { enemySelectButton = value; } }


    public DragModeEnum DragSelectMode { get { return dragSelecteMode; } set { dragSelecteMode = value; } }
    public FilterModeEnum FilterMode { get { return filterMode; } set { filterMode = value; } }
    public DeselectOnMoveEnum DeselectOnMoveMode { get { return deselectOnMoveMode; } set { deselectOnMoveMode = value; } }
    public bool ForceMale { get { return forceMale; } set { forceMale = value; } }
    public bool ForceFemale { get { return forceFemale; } set { forceFemale = value; } }
    public bool DemoMode { get { return demoMode; } set { demoMode = value; } }
    public bool DailyDungeon { get { return dailyDungeon; } set { dailyDungeon = value; } }
    public int DailySeed { get { return dailySeed; } set { dailySeed = value; } }
    public bool Crashed { get { return crashed; } set { crashed = value; } }
    public bool IsNewGame { get { return isNewGame; } set { isNewGame = value; } }
    public bool ForceBasicTutorial { get { return forceBasicTut; } set { forceBasicTut = value; } }
    /// <summary>
    /// Every assignment, even one that repeats the current value, appends a
    /// ResolveSpecialEditionEvent to the end of the EventManager queue. Whatever that event does
    /// happens later, not inside the setter.
    /// </summary>
    public bool SpecialEdition { get { return specialEdition; } set { specialEdition = value; EventManager.AddEventAtEndOfQueue(new ResolveSpecialEditionEvent()); } }
    public bool HasSoundtrack { get { return hasSoundtrack; } set { hasSoundtrack = value; } }
    public float VolumeMaster { get { return volumeMaster; } set { volumeMaster = value; } }
    public float EffectsVolumeMaster { get { return effectsVolumeMaster; } set { effectsVolumeMaster = value; } }
    public float SelectorOpacity { get { return selectorOpacity; } set { selectorOpacity = value; } }
    public Type LockerKill { get { return lockerKill; } set { lockerKill = value; } }
    public Type RaceChoice { get { return raceChoice; } set { raceChoice = value; } }
    public Type ClassChoice { get { return classChoice; } set { classChoice = value; } }
    public Type PrevRaceChoice { get { return prevRaceChoice; } set { prevRaceChoice = value; } }
    public Type PrevClassChoice { get { return prevClassChoice; } set { prevClassChoice = value; } }
    public string RaceName { get { return raceName; } set { raceName = value; } }
    public string ClassName { get { return className; } set { className = value; } }
    public string ProfileName { get { return profileName; } set { profileName = value; } }
    /// <summary>
    /// SaveData, ScoreData, LootData and DungeonRunData are not set in Awake, so they read null
    /// until assigned. The two string properties below start empty instead.
    /// </summary>
    public SaveData SaveData { get { return saveData; } set { saveData = value; } }
    public string SaveDataString { get { return saveDataString; } set { saveDataString = value; } }
    public string RunDataString { get { return runDataString; } set { runDataString = value; } }
    /// <summary>
    /// Awake creates this queue empty, so it is non-null unless a caller assigns null through the
    /// setter.
    /// </summary>
    public List<DungeonRunSaveData> DungeonRunUploadQueue { get { return runUploadQueue; } set { runUploadQueue = value; } }
    public DungeonRunSaveData DungeonRunData { get { return runData; } set { runData = value; } }
    public ScoreData ScoreData { get { return scoreData; } set { scoreData = value; } }
    public LootData LootData { get { return lootData; } set { lootData = value; } }
    /// <summary>
    /// QuestData, CurrentPuzzleList and both quest references are not initialised in Awake and read
    /// null until assigned.
    /// </summary>
    public List<QuestBase> QuestData { get { return questData; } set { questData = value; } }
    public QuestBase ActiveQuest { get { return activeQuest; } set { activeQuest = value; } }
    public QuestBase PrevActiveQuest { get { return prevActiveQuest; } set { prevActiveQuest = value; } }
    public List<PuzzleBase> Puzzles { get { return puzzles; } set { puzzles = value; } }
    public Type Dungeon { get { return dungeon; } set { dungeon = value; } }
    public Type PrevDungeon { get { return prevDungeon; } set { prevDungeon = value; } }
    public List<PuzzleBase> CurrentPuzzleList { get { return currentPuzzleList; } set { currentPuzzleList = value; } }
    public string DungeonName { get { return dungeonName; } set { dungeonName = value; } }
    public List<BuildingSlot> Preparations { get { return preparations; } set { preparations = value; } }
    public List<BuildingSlot> UpgradeSlots { get { return upgradeSlots; } set { upgradeSlots = value; } }
    public List<Type> GodTypes { get { return godTypes; } set { godTypes = value; } }
    public int PuzzleTries { get { return puzzleTries; } set { puzzleTries = value; } }
    public int ShopCount { get { return shopCount; } set { shopCount = value; } }
    public int GoldAllowance { get { return goldAllowance; } set { goldAllowance = value; } }
    public int GamblePrice { get { return gamblePrice; } set { gamblePrice = value; } }
    public List<Type> ShopItemTypes { get { return shopItemTypes; } set { shopItemTypes = value; } }
    public List<Type> PotionItemTypes { get { return potionItemTypes; } set { potionItemTypes = value; } }
    public List<Type> QuestItemPool { get { return questItemPool; } set { questItemPool = value; } }
    public List<Type> ViciousItemPool { get { return viciousItemPool; } set { viciousItemPool = value; } }
    public List<Type> EnemyTypes { get { return enemyTypes; } set { enemyTypes = value; } }
    public List<Type> BossTypes { get { return bossTypes; } set { bossTypes = value; } }
    public bool ReturnedFromDungeon { get { return returnedFromDungeon; } set { returnedFromDungeon = value; } }
    public bool SecretsEnabled { get { return secretsEnabled; } set { secretsEnabled = value; } }
    public bool IsPuzzleDungeon { get { return isPuzzleDungeon; } set { isPuzzleDungeon = value; } }
    public bool IsValueDungeon { get { return isValueDungeon; } set { isValueDungeon = value; } }
    public bool IsLoading { get { return isLoading; } set { isLoading = value; } }
    public bool IsSaving { get { return isSaving; } set { isSaving = value; } }
    public bool ForceQuestRefresh { get { return forceQuestRefresh; } set { forceQuestRefresh = value; } }
    public bool NewQuests { get { return newQuests; } set { newQuests = value; } }
    public bool NewPuzzles { get { return newPuzzles; } set { newPuzzles = value; } }
    public bool IgnoreSaveFail { get { return ignoreSaveFail; } set { ignoreSaveFail = value; } }
    public bool SaveRetryPanelOpen { get { return saveRetryPanelOpen; } set { saveRetryPanelOpen = value; } }
    public bool Online { get { return online; } set { online = value; } }
    public bool TestOnline { get { return testOnline; } set { testOnline = value; } }
    /// <summary>
    /// MonsterTrophyValues, EncouragementValues and both codex sets are also left null by Awake.
    /// </summary>
    public Dictionary<Type, int> MonsterTrophyValues { get { return monsterTrophyValues; } set { monsterTrophyValues = value; } }
    public Dictionary<string, int> EncouragementValues { get { return encouragementValues; } set { encouragementValues = value; } }
    public HashSet<string> CodexEntries { get { return codexEntries; } set { codexEntries = value; } }
    public HashSet<string> CodexEntriesNew { get { return codexEntriesNew; } set { codexEntriesNew = value; } }
    /// <summary>
    /// Awake assigns a default-constructed TypeWrapper, so this starts non-null.
    /// </summary>
    public TypeWrapper GoldenMultiplierDungeonType { get { return goldenMultiplierDungeonType; } set { goldenMultiplierDungeonType = value; } }
    public List<Type> VictoryClasses { get { return victoryClasses; } set { victoryClasses = value; } }
    public AccoladesEnum VictoryAccolades { get { return victoryAccolades; } set { victoryAccolades = value; } }
    public AccoladesEnum AvailableAccolades { get { return availableAccolades; } set { availableAccolades = value; } }

    /// <summary>
    /// Created lazily: the first read, and the first read after any assignment, generates a new
    /// GUID string, and later reads return that same string. The setter ignores the assigned value
    /// and only clears the field, so writing anything makes the next read produce a fresh GUID.
    /// </summary>
    public string RunGuid
    {
        get
        {
            if (runGuid == null)
            {
                runGuid = Guid.NewGuid().ToString();
            }
            return runGuid;
        }
        set
        {
            runGuid = null;
        }
    }

    /// <summary>
    /// DailyAuthID starts as an empty string, and StatsList and PendingStats are created empty in
    /// Awake.
    /// </summary>
    public string DailyAuthID { get { return dailyAuthID; } set { dailyAuthID = value; } }
    public Dictionary<string, int> StatsList { get { return statsList; } set { statsList = value; } }
    public List<SaveStatEvent> PendingStats { get { return pendingStats; } set { pendingStats = value; } }

    //Account identification variables
    public string username;
    /// <summary>
    /// These are public fields with no property wrapper. Awake sets username and passwordHash to
    /// empty, leaves verificationHash null, and gives ipAddress a fixed initial string that
    /// setIPAddress later replaces.
    /// </summary>
    public string passwordHash;
    public string verificationHash;
    public string ipAddress;

    Type classChoice;
    Type raceChoice;

    Type prevClassChoice;
    Type prevRaceChoice;

    string className;
    string raceName;

    Type dungeon;
    Type prevDungeon;

    List<PuzzleBase> currentPuzzleList;
    TaskBase[] activeAdvisorTasks;
    int advisorTasksComplete;

    string dungeonName;

    List<BuildingSlot> upgradeSlots;
    List<BuildingSlot> preparations;

    List<PuzzleBase> puzzles;

    List<Type> enemyTypes;
    List<Type> bossTypes;
    List<Type> godTypes;

    int shopCount;
    int goldAllowance;

    int puzzleTries;

    int gamblePrice;

    List<Type> shopItemTypes;
    List<Type> potionItemTypes;
    /// <summary>
    /// Awake fills the four public tier lists with fixed type lists. Because they are public
    /// fields, any caller can reassign or edit them.
    /// </summary>
    public List<Type> itemTier0;
    public List<Type> itemTier1;
    public List<Type> itemTier2;
    public List<Type> itemTier3;

    List<Type> questItemPool;
    List<Type> viciousItemPool;

    List<Type> victoryClasses;

    AccoladesEnum victoryAccolades;
    AccoladesEnum availableAccolades;

    Dictionary<Type, int> monsterTrophyValues;
    Dictionary<string, int> encouragementValues;

    //Codex entries
    HashSet<string> codexEntries;
    HashSet<string> codexEntriesNew;

    TypeWrapper goldenMultiplierDungeonType;

    //Game state
    bool isLoading;
    bool isSaving;
    bool returnedFromDungeon;
    bool forceQuestRefresh;
    bool newQuests;
    bool newPuzzles;
    bool isPuzzleDungeon;
    bool isValueDungeon;

    bool ignoreSaveFail;
    bool saveRetryPanelOpen;

    bool online;
    bool testOnline;
    bool secretsEnabled;
    bool demoMode;

    bool crashed;

    bool specialEdition;
    bool hasSoundtrack;

    bool isNewGame;

    bool dailyDungeon;
    int dailySeed;
    DateTime dailyDate;

    bool awardDailyGoldBonus;
    bool showDailyGoldBonusToast;

    bool forceBasicTut;

    bool forceMale;
    bool forceFemale;

    string profileName;

    SaveData saveData;
    string saveDataString;
    string runDataString;

    List<DungeonRunSaveData> runUploadQueue;
    DungeonRunSaveData runData;
    ScoreData scoreData;
    LootData lootData;

    string runGuid;

    string dailyAuthID;

    List<QuestBase> questData;

    QuestBase activeQuest;
    QuestBase prevActiveQuest;

    SelectModeEnum attackSelectMode;
    DragModeEnum dragSelecteMode;
    EnemySelectEnum enemySelectButton;
    FilterModeEnum filterMode;
    RadialModeEnum radialMenuMode;
    DeselectOnMoveEnum deselectOnMoveMode;

    Dictionary<string, int> statsList;
    List<SaveStatEvent> pendingStats;

    Type lockerKill;

    /// <summary>
    /// Registers this as the current carrier first, so code that calls GetInfoCarrier afterwards
    /// finds it, then marks it to survive scene loads and resets state. Values set here replace
    /// anything assigned before Awake, and a second InfoCarrier waking up would take over the
    /// static reference with fresh defaults.
    /// </summary>
    void Awake()
    {
        currentCarrier = this;

        DontDestroyOnLoad(this);

        testOnline = false;

        // The gamble price starts at 500, and the GamblePrice setter can change it later.
        gamblePrice = 500;

        // Every input mode starts at its Reset member. EnemySelectButton returns this Reset only
        // in mouse mode, because outside it the getter returns Inverted.
        attackSelectMode = SelectModeEnum.Reset;
        dragSelecteMode = DragModeEnum.Reset;
        enemySelectButton = EnemySelectEnum.Reset;
        filterMode = FilterModeEnum.Reset;
        deselectOnMoveMode = DeselectOnMoveEnum.Reset;
        radialMenuMode = RadialModeEnum.Reset;

        advisorTasksComplete = 0;

        // Creates three starting advisor tasks, one per monster type, each built with the same
        // first two arguments, -1 and 0.
        activeAdvisorTasks = new TaskBase[3];
        activeAdvisorTasks[0] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Goblin)));
        activeAdvisorTasks[1] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(Warlock)));
        activeAdvisorTasks[2] = new KillMonsterTask(-1, 0, new TypeWrapper(typeof(MeatMan)));

        preparations = new List<BuildingSlot>();
        upgradeSlots = new List<BuildingSlot>();

        // Uses the Puzzles property rather than the field; the setter only assigns, so the effect
        // is the same.
        Puzzles = new List<PuzzleBase>();
        godTypes = new List<Type>();
        shopItemTypes = new List<Type>();
        potionItemTypes = new List<Type>();
        questItemPool = new List<Type>();

        itemTier0 = new List<Type>
        {
            typeof(PromoBadgeItem),
            typeof(PromoHeartItem),
            typeof(PromoPendantItem),
            typeof(PromoSwordItem)
        };

        itemTier1 = new List<Type>
        {
            typeof(HealthPotionItem),
            typeof(ManaPotionItem),
            typeof(HealthPendantItem),
            typeof(ManaPendantItem),
            typeof(BloodySigilItem),
            typeof(FineSwordItem),
            typeof(TrollHeartItem),
            typeof(BadgeOfHonourItem),
            typeof(TowerShieldItem),
            typeof(SpoonItem)
        };

        // Holds the same ten types as itemTier1 but is a separate list, so editing one tier leaves
        // the other unchanged.
        itemTier2 = new List<Type>
        {
            typeof(HealthPotionItem),
            typeof(ManaPotionItem),
            typeof(HealthPendantItem),
            typeof(ManaPendantItem),
            typeof(BloodySigilItem),
            typeof(FineSwordItem),
            typeof(TrollHeartItem),
            typeof(BadgeOfHonourItem),
            typeof(TowerShieldItem),
            typeof(SpoonItem)
        };

        itemTier3 = new List<Type>
        {
            typeof(DwarvenGauntletsItem),
            typeof(ElvenBootsItem),
            typeof(KegOHealthItem),
            typeof(KegOManaItem),
            typeof(AlchemistsScrollItem),
            typeof(AngerScrollItem),
            typeof(WickedGuitarItem),
            typeof(YendorAmuletItem),
            typeof(ZotOrbItem)
        };

        // The vicious pool is filled here, unlike the quest pool above, which starts empty.
        viciousItemPool = new List<Type>
        {
            typeof(DragonShieldItem),
            typeof(NagaCauldronItem),
            typeof(NamtarWardItem),
            typeof(MageFistItem)
        };

        // The enemy and boss pools start empty, so anything that draws from them before they are
        // filled sees zero entries.
        enemyTypes = new List<Type>();
        bossTypes = new List<Type>();

        lockerKill = null;

        secretsEnabled = false;

        // Both run strings start empty rather than null. RunDataString is set through its setter,
        // which only assigns.
        saveDataString = string.Empty;
        RunDataString = string.Empty;

        // The account fields start empty, except ipAddress, which starts with a fixed non-empty
        // string until setIPAddress replaces it.
        username = string.Empty;
        passwordHash = string.Empty;
        ipAddress = "1";

        // Loading starts true, so code that checks IsLoading treats the session as loading until
        // something clears the flag. Saving starts false.
        isLoading = true;
        IsSaving = false;

        crashed = false;

        specialEdition = false;
        hasSoundtrack = false;

        // IsNewGame starts true and stays true until something sets it false.
        isNewGame = true;

        forceBasicTut = false;

        runUploadQueue = new List<DungeonRunSaveData>();

        victoryClasses = new List<Type>();
        victoryAccolades = AccoladesEnum.None;
        // availableAccolades is set to the enum's zero value by number, while victoryAccolades
        // uses the named None member.
        availableAccolades = 0;

        goldenMultiplierDungeonType = new TypeWrapper();

        statsList = new Dictionary<string, int>();
        pendingStats = new List<SaveStatEvent>();
        dailyAuthID = string.Empty;
    }

    /// <summary>
    /// Writes the master and effects volumes, the music volume read from MusicManager, and selector
    /// opacity to PlayerPrefs under fixed keys. Both the InfoCarrier and the MusicManager must
    /// exist, because each value is read through their static getters. The keys must match the ones
    /// read in LoadPlayerPrefs.
    /// </summary>
    public static void SavePlayerPrefs()
    {
        PlayerPrefs.SetFloat("VolumeMaster", InfoCarrier.GetInfoCarrier().VolumeMaster);
        PlayerPrefs.SetFloat("VolumeEffects", InfoCarrier.GetInfoCarrier().EffectsVolumeMaster);
        PlayerPrefs.SetFloat("VolumeMusic", MusicManager.GetMusicManager().Volume);
        PlayerPrefs.SetFloat("SelectorOpacity", InfoCarrier.GetInfoCarrier().SelectorOpacity);
    }

    /// <summary>
    /// Reads the four stored values and falls back to 1.0 for any missing key, so a first launch
    /// gets full volume and opacity. The three volumes are not set directly; each is queued through
    /// EventManager.AddEvent as a set event and takes effect when that event is handled. Only
    /// selector opacity is written straight to the carrier, which must already exist.
    /// </summary>
    public static void LoadPlayerPrefs()
    {
        float masterVolume = 1.0f;
        masterVolume = PlayerPrefs.GetFloat("VolumeMaster", 1.0f);

        float musicVolume = 1.0f;
        musicVolume = PlayerPrefs.GetFloat("VolumeMusic", 1.0f);

        float effectsVolume = 1.0f;
        effectsVolume = PlayerPrefs.GetFloat("VolumeEffects", 1.0f);

        float selectorOpacity = 1.0f;
        selectorOpacity = PlayerPrefs.GetFloat("SelectorOpacity", 1.0f);

        // For example, if only VolumeMusic was stored, as 0.4, the three events carry 1.0, 0.4 and
        // 1.0, and opacity becomes 1.0.
        EventManager.AddEvent(new VolumeSetEvent(masterVolume));
        EventManager.AddEvent(new MusicSetGlobalVolumeEvent(musicVolume));
        EventManager.AddEvent(new EffectsVolumeSetEvent(effectsVolume));

        InfoCarrier.GetInfoCarrier().SelectorOpacity = selectorOpacity;
    }

    /// <summary>
    /// Replaces the initial ipAddress string set in Awake; the value is stored as given, with no
    /// format check.
    /// </summary>
    public void setIPAddress(string _ip)
    {
        ipAddress = _ip;
    }

    /// <summary>
    /// Returns the instance registered in Awake, or null if no InfoCarrier has woken yet; it never
    /// creates one.
    /// </summary>
    public static InfoCarrier GetInfoCarrier()
    {
        return currentCarrier;
    }
}
