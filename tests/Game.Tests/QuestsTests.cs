/*
 * Drives the kingdom scene through the helpers imported from KingdomTests: the constructor runs
 * Clean, and each case then seeds a SaveData or the InfoCarrier singleton and hands the save to
 * Return. It steps the game with Frames and reads the outcome from KingdomManager, the InfoCarrier
 * or scene objects found by name. Quest progress arrives in two ways: events posted to
 * EventManager, and completed quests left in the carrier's QuestData the way a finished dungeon
 * run leaves them, which BackFromARun sets up. Enter with a profile loaded from disk checks what a
 * save and reload keep.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static KingdomTests;

// Kingdom quests, advisor hands and a restarted run's record, in the kingdom scene as the Player builds it.
public class QuestsTests
{
    public QuestsTests()
    {
        // xUnit builds a new instance for every case, so Clean runs before each one and no case
        // starts from another's scene or carrier values.
        Clean();
    }

    /// <summary>
    /// Builds one advisor-hands event with a single highlight rect and position, titled
    /// "Preparations", closed by a UIShowMapEvent and tied to AdvisorTutExplainPreparationQuest_2.
    /// _onClose is the list of events expected to fire when the panel closes.
    /// </summary>
    static UIShowAdvisorHandPanelEvent Hands(List<GameEvent> _onClose)
    {
        return new UIShowAdvisorHandPanelEvent(new List<Rect> { new Rect(1, 1, 2, 2) }, new List<Vector3> { new Vector3(2, 2, 0) }, "Preparations",
            new Vector2(4, 4), typeof(UIShowMapEvent), _onClose, null, typeof(AdvisorTutExplainPreparationQuest_2));
    }

    [Fact]
    public void J25_PreparationsStartTheAdvisorsQuestTheSaveKeepsItAndTheQuestCardShowsTheChosenQuest()
    {
        SaveData save = new SaveData();
        // Level 2, count 1, Goblin: once the save is loaded, the assertion expects this task to
        // read back through the carrier's ActiveAdvisorTasks as "Kill a level 2 Goblin (1)".
        save.AdvisorTaskArray[0] = new KillMonsterTask(2, 1, new TypeWrapper(typeof(Goblin)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bazaar_lvl2)));
        Return(save);
        Assert.Equal("Kill a level 2 Goblin (1)", InfoCarrier.GetInfoCarrier().ActiveAdvisorTasks[0].GetTaskString(true));
        // Entering Preparation has to start the advisor quest within three frames. The builder
        // list must then hold exactly one QuestAddEvent, which is the record that keeps the quest
        // in the save.
        EventManager.AddEvent(new SetStateEvent(KingdomState.Preparation));
        Frames(3);
        Assert.IsType<AdvisorTutExplainPreparationQuest_2>(KingdomManager.questManager.CurrentQuests[0]);
        Assert.Single(KingdomManager.GetKingdomSaveData().KingdomBuilderList.FindAll(e => e is QuestAddEvent));
    }

    [Fact]
    public void J15_AdvisorHandsShowUntilTheirCloseEventThenFinishTheQuestAndFireTheCloseEvents()
    {
        Return(new SaveData());
        EventManager.AddEvent(new QuestAddEvent(typeof(AdvisorTutExplainPreparationQuest_2)));
        EventManager.AddEvent(Hands(new List<GameEvent> { new UIShowKingdomEvent() }));
        Frames(2);
        Assert.NotNull(GameObject.Find("AdvisorHandsPanel"));
        // A second hands event while the first panel is up must not add a second active panel.
        EventManager.AddEvent(Hands(new List<GameEvent>()));
        Frames(2);
        Assert.Single(Engine.objects.FindAll(o => o.name == "AdvisorHandsPanel" && o.activeInHierarchy));
        // UIShowMapEvent is the close type given in Hands, so it closes the panel, completes the
        // quest and fires the UIShowKingdomEvent from the first call; that is why KingdomPanel is
        // visible afterwards.
        EventManager.AddEvent(new UIShowMapEvent());
        Frames(2);
        Assert.Null(GameObject.Find("AdvisorHandsPanel"));
        Assert.Contains(typeof(AdvisorTutExplainPreparationQuest_2), KingdomManager.questManager.CompleteQuests);
        Assert.True(KingdomManager.interfaceManager.KingdomPanel.Visible);
        // A finished quest's hands are not shown again.
        EventManager.AddEvent(Hands(new List<GameEvent>()));
        // The quest is now in CompleteQuests, so the same hands event is ignored.
        Frames(2);
        Assert.Null(GameObject.Find("AdvisorHandsPanel"));
    }

    [Fact]
    public void AdvisorHandsAreDroppedWhileAPriorityPanelIsUp()
    {
        Return(new SaveData());
        // With a PriorityPanelHandler registered, the hands event is dropped rather than shown
        // later.
        EventManager.AddHandler(new PriorityPanelHandler());
        EventManager.AddEvent(Hands(new List<GameEvent>()));
        Frames(2);
        Assert.Null(GameObject.Find("AdvisorHandsPanel"));
    }

    // A kingdom entered back from a run that carried _won, played as a Fighter.
    static void BackFromARun(SaveData _save, QuestBase _won)
    {
        // Complete is set before the quest goes into QuestData, and the carrier is filled before
        // Return, so the kingdom finds a won quest and a Fighter class choice when it is entered.
        _won.Complete = true;
        InfoCarrier.GetInfoCarrier().QuestData = new List<QuestBase> { _won };
        InfoCarrier.GetInfoCarrier().ClassChoice = typeof(ClassFighter);
        Return(_save);
    }

    [Fact]
    public void J15_J25_WinningATutorialStopsTheIntroToastsExpandsTheCityAndBothStayAfterARestart()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        // The save already carries the tutorial quest, and BackFromARun hands back a completed
        // copy of it; winning it should also complete CityExpansionQuest, add four buildings and
        // open the vampire crypt.
        save.kingdomBuilderList.Add(new QuestAddEvent(typeof(TutorialDungeon01Quest)));
        BackFromARun(save, new TutorialDungeon01Quest());
        Assert.Contains(typeof(CityExpansionQuest), KingdomManager.questManager.CompleteQuests);
        foreach (System.Type building in new System.Type[] { typeof(TownCrier), typeof(Taxidermist), typeof(ExplorerGuild), typeof(Witch_lvl3) })
        {
            Assert.True(KingdomStateHandler.BuildingExists(building));
        }
        Assert.Contains(KingdomManager.kingdom.Dungeons, dungeon => dungeon.DungeonType == typeof(VampireCryptDungeon));
        // Entering again from the profile written to disk checks that the win, the buildings and
        // the stopped intro toasts all survive the reload.
        Enter(new FileIO().LoadProfile("kingdom-tests"));
        Assert.False(KingdomManager.toastManager.ShowingToasts);
        Assert.Contains(typeof(TutorialDungeon01Quest), KingdomManager.questManager.CompleteQuests);
        Assert.True(KingdomStateHandler.BuildingExists(typeof(Taxidermist)));
    }

    [Fact]
    public void J25_J30_BackHomeAWonChallengeAndTheDailyBonusArePaidThenAtNightfallTheGuildStartsTheNextChallenge()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        save.kingdomBuilderList.Add(new QuestAddEvent(typeof(EasyFighterQuest)));
        // The bonus is armed and DailyAuthID is set, so the daily bonus is paid on this return.
        InfoCarrier.GetInfoCarrier().AwardDailyGoldBonus = true;
        InfoCarrier.GetInfoCarrier().DailyAuthID = "started";
        BackFromARun(save, new EasyFighterQuest());
        // The kingdom starts this return at 0 gold, and 25 is what this win pays on top of
        // dailyBonusGoldReward.
        Assert.Equal(25 + DailyRunHandler.dailyBonusGoldReward, KingdomManager.kingdom.Gold);
        Assert.NotNull(GameObject.Find("ToastTextPanel - Daily bonus"));
        Assert.Equal(KingdomState.Nightfall, KingdomManager.kingdom.CurrentState);
        // Opens the guild's building panel; five frames let its class buttons appear before one is
        // looked up by tooltip.
        EventManager.AddEvent(new UIShowBuildingPanelEvent(KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl2>()));
        Frames(5);
        // The first class button whose tooltip contains "Click to play" is released, which should
        // make FighterQuest_02 the active quest.
        System.Array.Find(GameObject.Find("BuildingPanel_Classes").GetComponentsInChildren<ButtonBase>(), b => b.ToolTip.Contains("Click to play")).FireEvent(InputEventType.MouseRelease);
        Frames(2);
        Assert.IsType<FighterQuest_02>(InfoCarrier.GetInfoCarrier().ActiveQuest);
    }

    // J22, J25: back from the won crypt, the Explorers' Guild offers the Vampire, which it did not before.
    [Fact]
    public void J22_J25_BackFromTheWonCryptTheExplorersGuildOffersTheVampire()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(ExplorerGuild)));
        save.kingdomBuilderList.Add(new QuestAddEvent(typeof(VampireClassQuest)));
        Return(save);
        // Before the crypt is won the guild maps no race to a class; after the completed
        // VampireClassQuest it maps RaceVampire to ClassVampire.
        Assert.Empty(KingdomManager.kingdom.GetBuilding<ExplorerGuild>().RaceClassTypes);
        BackFromARun(save, new VampireClassQuest());
        Assert.Equal(typeof(ClassVampire), KingdomManager.kingdom.GetBuilding<ExplorerGuild>().RaceClassTypes[typeof(RaceVampire)]);
    }

    [Fact]
    public void J25_AHeroBackAliveFromADungeonFindsItsPuzzlePieceAndTheExplorersGuildShowsIt()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(ExplorerGuild)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon02_Building)));
        Return(save);
        // A run record for TutorialDungeon01 marked as an escape is queued for upload, and three
        // frames let the kingdom take it in before the second entry.
        DungeonRunSaveData run = new DungeonRunSaveData("run-1", save.uniqueSaveID);
        run.DungeonType = new TypeWrapper(typeof(TutorialDungeon01));
        run.Escape = true;
        InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue.Add(run);
        Frames(3);
        // The second return comes from a survived TutorialDungeon01 run with no quests, so only
        // the first tutorial's puzzle piece is marked found.
        InfoCarrier.GetInfoCarrier().Dungeon = typeof(TutorialDungeon01);
        ScoreData score = new ScoreData();
        score.survival = true;
        InfoCarrier.GetInfoCarrier().ScoreData = score;
        InfoCarrier.GetInfoCarrier().QuestData = new List<QuestBase>();
        Return(save);
        TextMeshBase[] rows = GameObject.Find("BuildingPanel_Puzzles").GetComponentsInChildren<TextMeshBase>();
        Assert.Contains(rows, t => t.Text == "Tutorial 1: found");
        Assert.Contains(rows, t => t.Text == "Tutorial 2: not found yet");
    }

    [Fact]
    public void J30_TheDailyBonusTheLoginsCheckArmsWaitsForTheDailyAndIsNotPaidForAKingdomRun()
    {
        InfoCarrier.GetInfoCarrier().AwardDailyGoldBonus = true;
        BackFromARun(new SaveData(), new EasyFighterQuest());
        Assert.Equal(0, KingdomManager.kingdom.Gold);
        Assert.True(InfoCarrier.GetInfoCarrier().AwardDailyGoldBonus);
    }

    [Fact]
    public void J28_ARestartedRunsRetreatRecordIsSavedAndParsedBack()
    {
        // Builds the gameplay side by hand rather than through Return, with only the carrier
        // fields, GameHandler and SaveLoadHandler that a restart needs.
        new GameObject("EventManager").AddComponent<EventManager>();
        new GameObject("Main Camera").AddComponent<Camera>();
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        carrier.SaveData = new SaveData();
        carrier.SaveData.profileName = "kingdom-tests";
        carrier.ProfileName = "kingdom-tests";
        carrier.Preparations = new List<BuildingSlot>();
        carrier.ClassChoice = typeof(ClassFighter);
        carrier.RaceChoice = typeof(RaceHuman);
        carrier.Dungeon = typeof(TutorialDungeon01);
        EventManager.AddHandler(new GameHandler());
        EventManager.AddHandler(new SaveLoadHandler());
        // A restart with both flags false goes straight through without a confirmation. The
        // retreat record it writes into the profile's run folder is read back and parsed, and the
        // upload queue must be left empty.
        EventManager.AddEvent(new RestartRunEvent(false, false));
        Frames(2);
        DungeonRunSaveData run = DungeonRunParser.ParseDungeonRunString(System.IO.File.ReadAllText(System.IO.Directory.GetFiles(FileIO.RunFolder("kingdom-tests"))[0]));
        Assert.True(run.Escape);
        Assert.Equal(typeof(TutorialDungeon01), run.DungeonType.Type);
        Assert.Empty(carrier.DungeonRunUploadQueue);
    }
}
