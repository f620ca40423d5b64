/*
 * Sets up the kingdom scene and rebuilds the kingdom from a save. Awake finds the persistent
 * InfoCarrier and makes sure MusicManager and Steamworks objects exist. It then creates the
 * render, event, animation, sound, interface, toast and quest managers, registers the kingdom
 * event handlers, and queues music, display and login events. LoadSavedData replays the saved
 * event list through EventManager and then runs the Load helpers, which fill InfoCarrier and queue
 * more events; it relies on Awake having set currentManager. GetKingdomSaveData goes the other
 * way, copying live kingdom and InfoCarrier state into a new SaveData.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;
using ManagedSteam.SteamTypes;

public class KingdomManager : MonoBehaviour {
    /*
     *  data members
     */
    public static EventManager    eventManager;

    public static KingdomInterfaceManager interfaceManager;
    public static ToastManager            toastManager;

    public static InfoCarrier     infoCarrier;
    public static MusicManager    musicManager;
    public static AnimationManager animationManager;
    public static SoundManager    soundManager;
    public static QuestManager    questManager;

    /// <summary>
    /// Replaced with a new KingdomObject on every Awake; handlers and the save code reach the
    /// kingdom through this static.
    /// </summary>
    public static KingdomObject   kingdom;

    /// <summary>
    /// Assigned at the end of Awake; the static LoadSavedData uses it to call the instance loaders,
    /// so it must not be null when a save is loaded.
    /// </summary>
    private static KingdomManager currentManager;
    /// <summary>
    /// Holds the events recorded through AddSaveEvent. GetKingdomSaveData copies it as the base of
    /// each snapshot, and loading replays those events to rebuild the kingdom.
    /// </summary>
    public static SaveData kingdomSave; // data that is written to disk

    /*
     *  Accessor/mutators - operations 
     */
    public static bool KingdomExists {
        get {
            // Becomes true once Awake has finished, because currentManager is assigned only there.
            return currentManager != null;
        }
    }

    /*
     *  Methods - constructors / destructors 
     */
    private void Awake() {
        kingdom = new KingdomObject();
        // An object named InfoCarrier must already be in the scene, because this path does not
        // create one.
        infoCarrier = (InfoCarrier) GameObject.Find("InfoCarrier").GetComponent(typeof(InfoCarrier));

        infoCarrier.DailyDungeon = false;
        infoCarrier.IsSaving = false;
        SpriteLoader.GetSpriteLoader().UnloadGameSceneTextures();
        SpriteLoader.GetSpriteLoader().UnloadScoreSceneTextures();

        // Reuses a MusicManager left over from an earlier scene, or creates one if none is found.
        if (GameObject.Find("MusicManager") != null) {
			musicManager = (MusicManager) GameObject.Find("MusicManager").GetComponent(typeof(MusicManager));
        }
        else {
            GameObject gameObject = new GameObject();
            gameObject.name = "MusicManager";
            musicManager = (MusicManager)gameObject.AddComponent(typeof(MusicManager));
        }

        // When Steamworks is created here, the stat-store and Steam ID branch is skipped for this
        // load; it runs only if a Steamworks object already existed.
        if (GameObject.Find("Steamworks") == null) {
            GameObject gameObject = new GameObject();
            gameObject.name = "Steamworks";
            gameObject.AddComponent(typeof(Steamworks));
        }
        else {
            if (Steamworks.SteamInterface != null && Steamworks.SteamInterface.IsAvailable) {
                if (Steamworks.SteamInterface.Apps.IsSubscribed()) {
                    Steamworks.SteamInterface.Stats.StoreStats();
                    string id = Steamworks.SteamInterface.User.GetSteamID().ToString();
                    PlayerPrefs.SetString("dd_user_steamID", id);
                    // Saves the Steam ID and an MD5 hash computed from it in PlayerPrefs.
                    PlayerPrefs.SetString("dd_user_valid_04", md5.MD5(id + "DD" + id));
                }
            }
        }

        // Sets the overlay position whenever SteamInterface is set, whether or not Steamworks was
        // just created.
        if (Steamworks.SteamInterface != null) {
            Steamworks.SteamInterface.Utils.SetOverlayNotificationPosition(NotificationPosition.BottomLeft);
        }

        // Runs before any manager is created, since it only touches InfoCarrier.
        ScrubInfoCarrier();

        GameObject renderGO = new GameObject();
        renderGO.name = "RenderManager";
        renderGO.AddComponent(typeof(RenderManager));

        GameObject evntGO = new GameObject();
        evntGO.name = "EventManager";
        eventManager = (EventManager)evntGO.AddComponent(typeof(EventManager));

        GameObject animationGO = new GameObject();
        animationGO.name = "Animation Manager";
        animationManager = (AnimationManager)animationGO.AddComponent(typeof(AnimationManager));

        GameObject soundGO = new GameObject();
        soundGO.name = "Sound Manager";
        soundManager = (SoundManager)soundGO.AddComponent(typeof(SoundManager));

        GameObject intRO = new GameObject();
        intRO.name = "InterfaceManager";
        interfaceManager = (KingdomInterfaceManager)intRO.AddComponent(typeof(KingdomInterfaceManager));

        GameObject toastRO = new GameObject();
        toastRO.name = "ToastManager";
        toastManager = (ToastManager)intRO.AddComponent(typeof(ToastManager));

        GameObject questGO = new GameObject();
        questGO.name = "QuestManager";
        questManager = (QuestManager)questGO.AddComponent(typeof(QuestManager));

        // spawn 'handlers'
        AddKingdomHandlers();
        
        // Starts an empty save log for this scene; AddSaveEvent appends to it from now on.
        kingdomSave = new SaveData();
        currentManager = this;

        // Skipped while a new profile is being created. Otherwise it queues a chain that clears
        // the current tracks, loads and starts the intro, slides its volume and switches to the
        // loop track when the intro ends. The events are queued in this order.
        if (!MusicManager.GetMusicManager().createNewProfile) {
            List<string> tracks = new List<string>();
            List<string> loopTracks = new List<string>();
            tracks.Add("MainThemeIntro");
            loopTracks.Add("MainThemeLoop");

            EventManager.AddEvent(new MusicDestroyTracksEvent(2.0f));
            EventManager.AddEvent(new MusicLoadTracksEvent(tracks));
            EventManager.AddEvent(new MusicStartTracksEvent(0f));
            EventManager.AddEvent(new MusicSlideVolumeEvent(0, 1f, 2f));
            EventManager.AddEvent(new MusicSwitchTracksAtEndEvent(loopTracks));
        }
        // The flag is consumed here, so later kingdom loads play the intro again.
        MusicManager.GetMusicManager().createNewProfile = false;

        // Check if there's a multiplier to the resolution we set
        if (PlayerPrefs.HasKey("resMultiplier")) {
            float resM = PlayerPrefs.GetFloat("resMultiplier");
            // A multiplier of zero or below is ignored.
            if (resM > 0) {
                EventManager.AddEvent(new ScreenScaleEvent(resM));
            }
        }

        // Check if fullscreen needs to be toggled
        if (PlayerPrefs.HasKey("fullscreen") && !Screen.fullScreen) {
            // The toggle is queued only when the saved value is positive and the game is windowed
            // right now, so it switches into fullscreen.
            int fs = PlayerPrefs.GetInt("fullscreen");
            if (fs > 0) {
                EventManager.AddEvent(new FullscreenToggleEvent());
            }
        }
        
        EventManager.AddEvent(new LoginAttemptEvent(infoCarrier.username, infoCarrier.passwordHash, false));
    }

    /// <summary>
    /// When ReturnedFromDungeon is false, the run stored from the score screen is loaded; when it
    /// is true, that stored run is deleted.
    /// </summary>
    private void LoadLastRun() {
        FileIO fileIO = new FileIO();
        if (!infoCarrier.ReturnedFromDungeon) {
            fileIO.LoadRunFromScoreScreen();
        }
        else {
            fileIO.DeleteRunFromScoreScreen();
        }
    }

    private void LoadNotifications() {
        infoCarrier.NewQuests = infoCarrier.SaveData.newQuests;
        infoCarrier.NewPuzzles = infoCarrier.SaveData.newPuzzles;
    }

    /// <summary>
    /// Starts from the saved gold. After a crash it refunds the cost of every preparation slot. For
    /// example, saved gold 200 with preparations costing 50 and 30 gives 280.
    /// </summary>
    private void LoadMoney() {
        int gold = infoCarrier.SaveData.KingdomGold;

        if (infoCarrier.Crashed) {
            int reimbursment = 0;
            foreach (BuildingSlot slot in infoCarrier.Preparations) {
                reimbursment += slot.Cost;
            }

            gold += reimbursment;
            // Cleared so that a later load does not refund the same preparations again.
            infoCarrier.Crashed = false;
        }     
        
        EventManager.AddEvent(new SetKingdomGoldEvent(gold));
        interfaceManager.RefreshPanels();
    }

    /// <summary>
    /// j is passed as the slot position, matching the one entry per guild slot that
    /// GetKingdomSaveData writes. Entries with a null Type are skipped but still advance j, so
    /// later items keep their slots.
    /// </summary>
    private void LoadLockers() {
        for (int j = 0; j < infoCarrier.SaveData.LockerItems.Count; ++j) {
            if (infoCarrier.SaveData.LockerItems[j].Type != null) {
                EventManager.AddEvent(new LockerAddEvent(infoCarrier.SaveData.LockerItems[j].Type, j));
            }
        }

        // Destroyed items carry no position and are added only by type.
        for (int i = 0; i < infoCarrier.SaveData.LockerDestroyedItems.Count; ++i) {
            if (infoCarrier.SaveData.LockerDestroyedItems[i].Type != null) {
                EventManager.AddEvent(new LockerKillEvent(infoCarrier.SaveData.LockerDestroyedItems[i].Type));
            }
        }
    }

    private void LoadTrophyPrices() {
        kingdom.MonsterTrophyValues = infoCarrier.SaveData.MonsterTrophyValues;
    }

    private void LoadAdvisorTasks() {
        infoCarrier.AdvisorTasksComplete = infoCarrier.SaveData.advisorTasksCompleted;
        infoCarrier.ActiveAdvisorTasks = infoCarrier.SaveData.AdvisorTaskArray;

        // Logs the first three active tasks, so AdvisorTaskArray must hold at least three entries.
        for (int i = 0; i < 3; ++i) {
            Debug.Log ( infoCarrier.ActiveAdvisorTasks[i].GetTaskString (true) );
        }
    }

    /// <summary>
    /// After the player prefs load, any mode still equal to its Reset value takes the profile's
    /// saved value.
    /// </summary>
    private void LoadSettings() {
        InfoCarrier.LoadPlayerPrefs();

        if (infoCarrier.AttackSelectMode == SelectModeEnum.Reset) {
            infoCarrier.AttackSelectMode = infoCarrier.SaveData.AttackMode;
        }
        if (infoCarrier.EnemySelectButton_Save == EnemySelectEnum.Reset) {
            infoCarrier.EnemySelectButton_Save = infoCarrier.SaveData.EnemyButtonMode;
        }
        if (infoCarrier.DragSelectMode == DragModeEnum.Reset) {
            infoCarrier.DragSelectMode = infoCarrier.SaveData.DragMode;
        }
        if (infoCarrier.RadialMenuMode == RadialModeEnum.Reset) {
            infoCarrier.RadialMenuMode = infoCarrier.SaveData.RadialMode;
        }
        if (infoCarrier.DeselectOnMoveMode == DeselectOnMoveEnum.Reset) {
            infoCarrier.DeselectOnMoveMode = infoCarrier.SaveData.DeselectOnMoveMode;
        }
        // Filter mode also queues an event, so whatever applies the filter is told of the loaded
        // value.
        if (infoCarrier.FilterMode == FilterModeEnum.Reset) {
            infoCarrier.FilterMode = infoCarrier.SaveData.FilterMode;
            EventManager.AddEvent(new FilterModeSetEvent(infoCarrier.FilterMode));
        }

        // If the saved value was Reset as well, the mode falls back to KeepSelected.
        if (infoCarrier.DeselectOnMoveMode == DeselectOnMoveEnum.Reset) {
            infoCarrier.DeselectOnMoveMode = DeselectOnMoveEnum.KeepSelected;
        }
    }

    /// <summary>
    /// A null dictionary means nothing was carried in, so the saved values are used as they are.
    /// Otherwise the values carried in from the last run are reconciled with the save.
    /// </summary>
    private void LoadEncouragements() {
        if (infoCarrier.EncouragementValues == null) {
            //set to saved
            infoCarrier.EncouragementValues = infoCarrier.SaveData.EncouragementValues;
        }
        else {
            // Raises each carried-in value that is below its saved value up to the saved value.
            // For example, current 3 and saved 5 becomes 5, while current 7 and saved 5 stays 7.
            // Keys found in only one of the two dictionaries are left alone. This step is skipped
            // after a puzzle dungeon.
            if (!infoCarrier.IsPuzzleDungeon) {
                //lower if loaded into dungeon, unless you're returning from a puzzle dungeon
                Dictionary<string, int> toLower = new Dictionary<string, int>();
                // Changes are collected first, because writing to a dictionary while enumerating
                // its keys throws.
                foreach (string key in infoCarrier.EncouragementValues.Keys) {
                    if (infoCarrier.SaveData.EncouragementValues.ContainsKey(key)) {
                        if (infoCarrier.EncouragementValues[key] < infoCarrier.SaveData.EncouragementValues[key]) {
                            toLower.Add(key, infoCarrier.SaveData.EncouragementValues[key]);
                        }
                    }
                }
                foreach (string key in toLower.Keys) {
                    infoCarrier.EncouragementValues[key] = toLower[key];
                }
            }

            // Caps the boss damage percentage at 100.
            if (infoCarrier.EncouragementValues.ContainsKey("bossDamagePercent") && infoCarrier.EncouragementValues["bossDamagePercent"] > 100) {
                infoCarrier.EncouragementValues["bossDamagePercent"] = 100;
            }
        }
    }

    private void LoadCodex() {
        // Existing sets are kept, so codex entries carried in from a run are not overwritten by
        // the save.
        if (infoCarrier.CodexEntries == null) {
            infoCarrier.CodexEntries = new HashSet<string>(infoCarrier.SaveData.CodexEntries);
        }

        if (infoCarrier.CodexEntriesNew == null) {
            infoCarrier.CodexEntriesNew = new HashSet<string>(infoCarrier.SaveData.CodexEntriesNew);
        }

        // add contents page
        EventManager.AddEvent(new CodexAddEntryEvent("0|codexContentsPage"));
        EventManager.AddEvent(new CodexAddEntryEvent("0|codexQuestsPage"));

        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_QCF01"));
        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_QCF02"));
        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_QCF03"));
        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_QCF04"));
        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_QCF05"));
        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_Thank01"));

        // make sure these are undiscovered
        for (int i = 0; i < 44; ++i) {
            // Pads to two digits, so 7 becomes "07" and the loop removes the keys ending 00
            // through 43.
            string num = i.ToString();
            if (num.Length < 2) {
                num = "0" + num;
            }
            EventManager.AddEvent(new CodexRemoveEntryEvent("10|CodexCredits_ZSpam" + num));
        }
    }

    /// <summary>
    /// Builds the panels ahead of time and names each one after its class; only the base panel is
    /// left unnamed.
    /// </summary>
    private void PreCreatePanels () {
        BuildingPanel_Base.CreateNew();
        BuildingPanel_Bank.CreateNew().name = "BuildingPanel_Bank";
        BuildingPanel_Classes.CreateNew().name = "BuildingPanel_Classes";
        BuildingPanel_GoatGamble.CreateNew().name = "BuildingPanel_GoatGamble";
        BuildingPanel_GoatQuests.CreateNew().name = "BuildingPanel_GoatQuests";
        BuildingPanel_Header.CreateNew().name = "BuildingPanel_Header";
        BuildingPanel_Preps.CreateNew().name = "BuildingPanel_Preps";
        BuildingPanel_Puzzles.CreateNew().name = "BuildingPanel_Puzzles";
        BuildingPanel_Races.CreateNew().name = "BuildingPanel_Races";
        BuildingPanel_Trophies.CreateNew().name = "BuildingPanel_Trophies";
        BuildingPanel_Upgrade.CreateNew().name = "BuildingPanel_Upgrade";
        BuildingPanel_Veto.CreateNew().name = "BuildingPanel_Veto";
        BuildingPanel_DailyRun.CreateNew().name = "BuildingPanel_DailyRun";

        DungeonPanel_Badges.CreateNew().name = "DungeonPanel_Badges";
        DungeonPanel_Classes.CreateNew().name = "DungeonPanel_Classes";
        DungeonPanel_Details.CreateNew().name = "DungeonPanel_Details";
        DungeonPanel_Header.CreateNew().name = "DungeonPanel_Header";
        DungeonPanel_Quests.CreateNew().name = "DungeonPanel_Quests";
        QuestPanel_Details.CreateNew().name = "QuestPanel_Details";
        QuestPanel_Header.CreateNew().name = "QuestPanel_Header";
        QuestPanel_Reward.CreateNew().name = "QuestPanel_Reward";
        CurrentCharPanel.CreateNew().name = "CurrentCharPanel";
    }

    /// <summary>
    /// Moves the current class, race, dungeon and quest into the Prev fields, then clears the
    /// current ones. It also resets per-run counters and accolades, so a new run starts empty while
    /// the last choices stay available.
    /// </summary>
    private void ScrubInfoCarrier() {
        infoCarrier.GoldAllowance = 0;
        infoCarrier.PuzzleTries = 0;
        infoCarrier.VictoryClasses.Clear();
        infoCarrier.VictoryAccolades = AccoladesEnum.None;
        infoCarrier.AvailableAccolades = AccoladesEnum.None;
        infoCarrier.GoldenMultiplierDungeonType = new TypeWrapper();
        
        infoCarrier.PrevClassChoice = infoCarrier.ClassChoice; 
        infoCarrier.PrevRaceChoice = infoCarrier.RaceChoice;
        infoCarrier.PrevDungeon = infoCarrier.Dungeon;
        infoCarrier.PrevActiveQuest = infoCarrier.ActiveQuest;
        
        infoCarrier.ClassChoice = null;
        infoCarrier.RaceChoice = null;
        infoCarrier.Dungeon = null;
        infoCarrier.ActiveQuest = null;
        infoCarrier.ClassName = string.Empty;
        infoCarrier.RaceName = string.Empty;
        infoCarrier.DungeonName = string.Empty;
        infoCarrier.Puzzles.Clear();
    }

    /// <summary>
    /// Registers the handlers before Awake queues any events, and starts the kingdom in the
    /// Building state.
    /// </summary>
    private void AddKingdomHandlers() {
        // spawn 'handlers'
        EventManager.AddHandler(new KingdomAnimationHandler());
        EventManager.AddHandler(new PreparationHandler());
        EventManager.AddHandler(new DailyRunHandler());
        EventManager.AddHandler(new DailyLeaderboardHandler());
        EventManager.AddHandler(new SalesHandler());
        EventManager.AddHandler(new KingdomStateHandler());
        EventManager.AddHandler(new KingdomGoldHandler());
        EventManager.AddHandler(new DungeonRunHandler());
        EventManager.AddHandler(new GodHandler());
        EventManager.AddHandler(new TaskKingdomHandler());
        EventManager.AddHandler(new SaveLoadHandler());
        EventManager.AddHandler(new SystemHandler());
        EventManager.AddHandler(new StatsHandler());
        EventManager.AddHandler(new CodexHandler());
        EventManager.AddHandler(new SoundHandler());
        EventManager.AddHandler(new MusicHandler());
        EventManager.AddHandler(new SteamAchievementHandler());

        kingdom.CurrentState = KingdomState.Building;
    }

    private void Update() {
        // Every frame in which runs wait to upload and the save handler reports SavingNum below 1,
        // a save-all event is queued. While a save is counted in progress, nothing is queued.
        if (infoCarrier.DungeonRunUploadQueue.Count > 0) {
            SaveLoadHandler handle = (SaveLoadHandler)EventManager.GetHandlerByType(typeof(SaveLoadHandler));
            if (handle != null && handle.SavingNum < 1) {
                EventManager.AddEvent(new SaveAllDungeonRunsEvent(infoCarrier.ProfileName));
            }
        }
    }

    /// <summary>
    /// Adds an event only if an equal one is not already in the list.
    /// </summary>
    public static void AddSaveEvent(GameEvent _newEvent) {
        if (!kingdomSave.kingdomBuilderList.Contains(_newEvent)) {
            kingdomSave.kingdomBuilderList.Add(_newEvent);
        }
    }

    public static SaveData GetKingdomSaveData() {
        // Starts from a copy of kingdomSave, so the recorded event list carries over; the fields
        // below then take live values.
        SaveData data = new SaveData(kingdomSave);
        // Every snapshot has the tutorial turned off.
        data.tutorialEnabled = false;

        data.KingdomGold = kingdom.Gold;
        data.completeQuests = new List<System.Type>(questManager.CompleteQuests);
        data.newQuests = infoCarrier.NewQuests;
        data.newPuzzles = infoCarrier.NewPuzzles;
        data.MonsterTrophyValues = kingdom.MonsterTrophyValues;
        
        data.EncouragementValues = infoCarrier.EncouragementValues;
        data.CodexEntries = new List<string>(infoCarrier.CodexEntries);
        data.CodexEntriesNew = new List<string>(infoCarrier.CodexEntriesNew);

        data.profileName = infoCarrier.SaveData.profileName;
        data.uniqueSaveID = infoCarrier.SaveData.uniqueSaveID;
        
        data.VolumeMaster = infoCarrier.VolumeMaster;
        data.VolumeEffects = infoCarrier.EffectsVolumeMaster;
        // With no MusicManager, music volume keeps the value copied from kingdomSave.
        if (MusicManager.GetMusicManager() != null) {
            data.VolumeMusic = MusicManager.GetMusicManager().Volume;
        }
        data.SelectorOpacity = infoCarrier.SelectorOpacity;

        data.AttackMode = infoCarrier.AttackSelectMode;
        data.DragMode = infoCarrier.DragSelectMode;
        data.FilterMode = infoCarrier.FilterMode;
        
        data.EnemyButtonMode = infoCarrier.EnemySelectButton_Save;
        data.RadialMode = infoCarrier.RadialMenuMode;
        data.DeselectOnMoveMode = infoCarrier.DeselectOnMoveMode;

        data.orderStamp = infoCarrier.SaveData.orderStamp;
        data.orderStampUpload = infoCarrier.SaveData.orderStampUpload;
        
        data.autoAdvance = infoCarrier.SaveData.autoAdvance;
        data.raceClassSorting = infoCarrier.SaveData.raceClassSorting;
        data.goldenMultiplierDungeon = infoCarrier.GoldenMultiplierDungeonType;

        data.advisorTasksCompleted = infoCarrier.AdvisorTasksComplete;
        data.AdvisorTaskArray = infoCarrier.ActiveAdvisorTasks;

        data.LockerItems.Clear();
        data.LockerDestroyedItems.Clear();
        LockerSlot lockerSlot = null;
        LockerSlot_reclaim reclaimSlot = null;
        
        // Only the first building that is an AdventurersGuild level 2 or 3 is used. Each of its
        // slots adds one LockerItems entry, empty when the slot is not a LockerSlot or holds no
        // item, so list index equals slot index. Reclaim slots add to LockerDestroyedItems only
        // when they hold an item.
        for (int i = 0; i < kingdom.Buildings.Count; ++i) {
            if (kingdom.Buildings[i].GetType() == typeof(AdventurersGuild_lvl2) || kingdom.Buildings[i].GetType() == typeof(AdventurersGuild_lvl3)) {
                for (int j = 0; j < kingdom.Buildings[i].Slots.Count; ++j) {                    
                    lockerSlot = kingdom.Buildings[i].Slots[j] as LockerSlot;
                    TypeWrapper itemType = null;
                    if (lockerSlot != null) {
                        if (lockerSlot.Item != null) {
                            itemType = new TypeWrapper(lockerSlot.Item.GetType());
                        }
                        else {
                            itemType = new TypeWrapper();
                        }
                    }
                    else {
                        itemType = new TypeWrapper();
                    }
                    data.LockerItems.Add(itemType);
                    
                    reclaimSlot = kingdom.Buildings[i].Slots[j] as LockerSlot_reclaim;
                    if (reclaimSlot != null) {
                        if (reclaimSlot.Item != null) {
                            data.LockerDestroyedItems.Add(new TypeWrapper(reclaimSlot.Item.GetType()));
                        }
                    }
                }
                // Stops after the first matching guild, so any later guild is not saved.
                break;
            }
        }
        return data;
    }

    /// <summary>
    /// Sets the loaded save and profile options, marks completed quests, and replays the saved
    /// builder events. It then queues special-edition resolution, runs the Load helpers in a fixed
    /// order, pre-creates the panels and queues the hint, locker, run-loading and intro events. The
    /// explorer's guild refresh is placed at the end of the queue, after everything else queued
    /// here.
    /// </summary>
    public static void LoadSavedData(SaveData _dataToLoadFrom) {
        infoCarrier.IsLoading = true;

        // add loaded data to kingdom save data
        infoCarrier.SaveData = _dataToLoadFrom;

        infoCarrier.ProfileName = infoCarrier.SaveData.ProfileName;
        infoCarrier.GoldenMultiplierDungeonType = _dataToLoadFrom.GoldenMultiplierDungeon;
        
        kingdom.AutoAdvance = _dataToLoadFrom.AutoAdvance;
        kingdom.RaceClassSelectionCollated = _dataToLoadFrom.RaceClassSorting;

        // populate items pool
        InfoCarrier.GetInfoCarrier().QuestItemPool = new List<System.Type>();

        // quests finished before are not started again by the replay
        if (_dataToLoadFrom.completeQuests != null) { questManager.CompleteQuests.AddRange(_dataToLoadFrom.completeQuests); }

        // process all events that created the data
        foreach (GameEvent ev in _dataToLoadFrom.KingdomBuilderList)
        {
            EventManager.AddEvent(ev);
        }
        // Queued after the replayed events, so it sees the rebuilt kingdom.
        EventManager.AddEvent(new ResolveSpecialEditionEvent());
        
        // The helpers read infoCarrier.SaveData, which was assigned above, so this call order must
        // follow that assignment.
        currentManager.LoadLastRun();
        currentManager.LoadNotifications();
        currentManager.LoadMoney();
        currentManager.LoadLockers();
        currentManager.LoadTrophyPrices();
        currentManager.LoadAdvisorTasks();
        currentManager.LoadEncouragements();
        currentManager.LoadCodex();
        currentManager.LoadSettings();

        // create panels for animation sequence
        currentManager.PreCreatePanels();

        EventManager.AddEvent(new SetHintEvent(0));

        // A pending locker kill is queued once and then cleared.
        if (infoCarrier.LockerKill != null) {
            EventManager.AddEvent(new LockerKillEvent(InfoCarrier.GetInfoCarrier().LockerKill));
            InfoCarrier.GetInfoCarrier().LockerKill = null;
        }

        // tell all run trackers to load new runs
        EventManager.AddEvent(new DungeonRunRecheckAvailabilityEvent(true));
        EventManager.AddEvent(new LoadDungeonRunsEvent(infoCarrier.ProfileName));

        // play the new kingdom intro
        if (!infoCarrier.ReturnedFromDungeon) {
            EventManager.AddEvent(new UIInitiateNewKingdom());
        }

        //refresh explorer's guild if first time entering.
        EventManager.AddEventAtEndOfQueue(new RefreshExplorersGuildEvent());
    }

    /// <summary>
    /// While a save is in progress, the quit is cancelled and the player is told to wait.
    /// </summary>
    public void OnApplicationQuit() {
        if (infoCarrier.IsSaving) {
            Application.CancelQuit();
            EventManager.AddEvent(new UIShowMessageEvent("Please wait until save is\ncomplete before exiting"));
        }
    }
}
