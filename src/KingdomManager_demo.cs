/*
 * Sets up a demo kingdom scene that reuses the main manager's statics but skips save files, Steam
 * and music. Awake finds or creates the InfoCarrier, turns on demo mode, and creates the core
 * managers. It writes each one both to this class's statics and to KingdomManager's, so code that
 * reads KingdomManager still works. It then loads an empty SaveData. That load queues a fixed set
 * of buildings, gods, dungeons and two locker items in place of a replayed save. The save hooks
 * are empty.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Serialization;
using System;

public class KingdomManager_demo : MonoBehaviour {
    /*
     *  data members
     */
    public static EventManager    eventManager;

    public static KingdomInterfaceManager interfaceManager;
    public static ToastManager toastManager;

    public static InfoCarrier infoCarrier;
    public static AnimationManager animationManager;
    public static QuestManager questManager;

    // special demo flag used to run dungeons is demo mode
    public static bool demoMode = true;

    /// <summary>
    /// Holds the same KingdomObject as KingdomManager.kingdom, because Awake assigns both from one
    /// new instance.
    /// </summary>
    public static KingdomObject kingdom;

    /// <summary>
    /// Assigned in Awake before LoadSavedData runs, which calls the instance loaders through it.
    /// </summary>
    private static KingdomManager_demo currentManager;
    /// <summary>
    /// Also copied to KingdomManager.kingdomSave, although AddSaveEvent here records nothing.
    /// </summary>
    public static SaveData kingdomSave; // data that is written to disk

    /*
     *  Methods - constructors / destructors 
     */
    private void Awake() {
        // Other code reads the kingdom and its managers through KingdomManager's statics, so the
        // demo sets those too.
        KingdomManager.kingdom = kingdom = new KingdomObject();

        // if we're going game-to-game, don't create a new infocarrier
        if (GameObject.Find("InfoCarrier") != null) {
            // Reuses an InfoCarrier that survived an earlier scene.
            infoCarrier = (InfoCarrier)GameObject.Find("InfoCarrier").GetComponent(typeof(InfoCarrier));
        }
        else {
            GameObject gameObject = new GameObject();
            gameObject.name = "InfoCarrier";

            // With no InfoCarrier in the scene, one is created and given the profile name
            // "default".
            infoCarrier = (InfoCarrier)gameObject.AddComponent(typeof(InfoCarrier));
            infoCarrier.ProfileName = "default";
        }

        infoCarrier.DemoMode = true;
        // Shared with KingdomManager so that code reading KingdomManager.infoCarrier finds the
        // demo carrier.
        KingdomManager.infoCarrier = infoCarrier;

        // reset default setup
        ScrubInfoCarrier();

        GameObject renderGO = new GameObject();
        renderGO.name = "RenderManager";
        renderGO.AddComponent(typeof(RenderManager));

        // create event manager
        GameObject evntGO = new GameObject();
        evntGO.name = "EventManager";
        KingdomManager.eventManager = eventManager = (EventManager)evntGO.AddComponent(typeof(EventManager));

        GameObject animationGO = new GameObject();
        animationGO.name = "Animation Manager";
        KingdomManager.animationManager = animationManager = (AnimationManager)animationGO.AddComponent(typeof(AnimationManager));

        GameObject intRO = new GameObject();
        intRO.name = "InterfaceManager";
        KingdomManager.interfaceManager = interfaceManager = (KingdomInterfaceManager)intRO.AddComponent(typeof(KingdomInterfaceManager));

        GameObject toastRO = new GameObject();
        toastRO.name = "ToastManager";
        KingdomManager.toastManager = toastManager = (ToastManager)intRO.AddComponent(typeof(ToastManager));

        GameObject questGO = new GameObject();
        questGO.name = "QuestManager";
        KingdomManager.questManager = questManager = (QuestManager)questGO.AddComponent(typeof(QuestManager));

        // spawn 'handlers'
        AddKingdomHandlers();
        
        // Set before LoadSavedData, and currentManager is assigned right after, because the load
        // calls the instance loaders through it.
        KingdomManager.kingdomSave = kingdomSave = new SaveData();
        currentManager = this;

        // Loads a blank SaveData, so every kingdom in this demo starts from the same fixed setup.
        LoadSavedData(new SaveData());
    }

    private void LoadNotifications() {
        infoCarrier.NewQuests = false;
        infoCarrier.NewPuzzles = false;
    }

    /// <summary>
    /// The demo always starts with 100 gold.
    /// </summary>
    private void LoadMoney() {
        EventManager.AddEvent(new SetKingdomGoldEvent(100));
        interfaceManager.RefreshPanels();
    }

    /// <summary>
    /// Writes through KingdomManager.kingdom, which is the same object as this class's kingdom.
    /// </summary>
    private void LoadTrophyPrices() {
        KingdomManager.kingdom.MonsterTrophyValues = new Dictionary<System.Type, int>();
    }

    /// <summary>
    /// Sets volume to 1.0 through an event in place of reading saved settings.
    /// </summary>
    private void LoadSettings() {
        EventManager.AddEvent(new VolumeSetEvent(1.0f));
    }

    private void LoadEncouragements() {
        infoCarrier.EncouragementValues = new Dictionary<string, int>();
    }

    private void LoadCodex() {
        infoCarrier.CodexEntries = new HashSet<string>();
    }

    /// <summary>
    /// Same reset as the main manager, except that PuzzleTries is not cleared.
    /// </summary>
    private void ScrubInfoCarrier() {
        infoCarrier.GoldAllowance = 0;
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
    /// A smaller handler set than the main manager: there is no save/load, codex, sound, music,
    /// Steam or animation handler.
    /// </summary>
    private void AddKingdomHandlers() {
        // spawn 'handlers'
        EventManager.AddHandler(new PreparationHandler());
        EventManager.AddHandler(new DailyRunHandler());
        EventManager.AddHandler(new SalesHandler());
        EventManager.AddHandler(new KingdomStateHandler());
        EventManager.AddHandler(new KingdomGoldHandler());
        EventManager.AddHandler(new DungeonRunHandler());
        EventManager.AddHandler(new GodHandler());
        EventManager.AddHandler(new SystemHandler()); 
        EventManager.AddHandler(new StatsHandler());      

        kingdom.CurrentState = KingdomState.Building;
    }
    /// <summary>
    /// Does nothing, so queued dungeon run uploads are never saved from here.
    /// </summary>
    private void Update() {

    }
    
    /// <summary>
    /// Ignores the event, so nothing is recorded for saving.
    /// </summary>
    public static void AddSaveEvent(GameEvent _newEvent) {
        
    }
    
    /// <summary>
    /// Returns a blank SaveData that holds no kingdom state.
    /// </summary>
    public static SaveData GetKingdomSaveData() {
        SaveData data = new SaveData();
        return data;
    }

    /// <summary>
    /// Queues the fixed demo kingdom: the map, buildings, gods, the demo dungeons and two starting
    /// locker items. It then runs a subset of the loaders and signals that runs are loaded, in
    /// place of loading them from a profile.
    /// </summary>
    public static void LoadSavedData(SaveData _dataToLoadFrom) {
        infoCarrier.SaveData = _dataToLoadFrom;

        infoCarrier.ProfileName = infoCarrier.SaveData.ProfileName;
        infoCarrier.GoldenMultiplierDungeonType = new TypeWrapper();        
        kingdom.AutoAdvance = true;

        // populate items pool
        InfoCarrier.GetInfoCarrier().QuestItemPool = new List<System.Type>();

        EventManager.AddEvent(new BuildingSpawnEvent(typeof(MapRose_old)));

        // Spawns a level 2 guild, so the locker slots used by the LockerAddEvents below exist.
        EventManager.AddEvent (new BuildingSpawnEvent ( typeof(AdventurersGuild_lvl2) ));
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(ThiefDen_lvl1)));
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(WizardsTower_lvl1)));	
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(Church_lvl1)));
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(HumanHome_lvl1)));
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(ElfHome_lvl1)));
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(DwarfHome_lvl1)));	
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(Bank_lvl2)));
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(Bazaar_lvl2)));	
		EventManager.AddEvent (new BuildingSpawnEvent (typeof(Tavern)));
        
        // add gods
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodGlowingGuardian)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodMysteraAnnur)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodPactmaker)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodDracul)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodTikkiTooki)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodTaurog)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodBinlor)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodEarthmother)));
        EventManager.AddEvent(new AddGodToKingdomEvent(typeof(GodJehoraJeheyu)));

        // add all demo dungeons
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(TutorialDungeonLiveFire_Building)));
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon02_Building)));
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon03_Building)));               
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon04_Building)));              
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(HalflingDungeon_Building)));        
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(PriestGatewayDungeon_Building)));       
        EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(BridgeTrollDungeon_Building)));
	    EventManager.AddEvent(new DungeonBuildingSpawnEvent(typeof(IckSwampDungeon_Building)));

        // add a couple of base items
        EventManager.AddEvent(new LockerAddEvent(typeof(FineSwordItem), 0));
        // The second argument is the slot index, so the sword goes in slot 0 and the shield in
        // slot 1.
        EventManager.AddEvent(new LockerAddEvent(typeof(TowerShieldItem), 1));

        // Runs after the spawn events are queued, so the gold and settings events come after the
        // buildings in the queue.
        currentManager.LoadNotifications();
        currentManager.LoadMoney();
        currentManager.LoadTrophyPrices();
        currentManager.LoadEncouragements();
        currentManager.LoadCodex();
        currentManager.LoadSettings();

        EventManager.AddEvent(new SetHintEvent(0));

        if (infoCarrier.LockerKill != null) {
            EventManager.AddEvent(new LockerKillEvent(InfoCarrier.GetInfoCarrier().LockerKill));
            InfoCarrier.GetInfoCarrier().LockerKill = null;
        }

        // Signals that runs are loaded without reading any from disk.
        EventManager.AddEvent(new LoadRunsCompleteEvent());
    }
} // END class KingdomManager_demo : MonoBehaviour
