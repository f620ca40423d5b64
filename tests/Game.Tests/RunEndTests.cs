using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The run's end: the state a dungeon leaves is built through the real classes, the scene's
// handlers are added as the gameplay root adds them, and frames run.
public class RunEndTests
{
    readonly InfoCarrier carrier;

    public RunEndTests()
    {
        new GameObject("EventManager").AddComponent<EventManager>();
        carrier = new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        carrier.SaveData = new SaveData();
        carrier.SaveData.KingdomGold = 100;
        carrier.ClassChoice = typeof(ClassFighter);
        carrier.RaceChoice = typeof(RaceHuman);
        carrier.Dungeon = typeof(SimpleDungeon01);
        carrier.Preparations = new List<BuildingSlot>();
        GameManager.dungeon = new SimpleDungeon01();
        GameManager.gridManager = new GridManager(GameManager.dungeon);
        GameManager.gridManager.SetCurrentGrid(GridLevel.CreateNew(20, 20, true, new Tileset("Dungeon")));
        new GameObject("Main Camera").AddComponent<Camera>();
        GameManager.player = new PlayerObject(new ClassFighter(), new RaceHuman(false));
        GameManager.interfaceManager = new GameObject("InterfaceManager").AddComponent<InterfaceManager>();
        EventManager.AddHandler(new InventoryHandler());
        EventManager.AddHandler(new SystemHandler());
        EventManager.AddHandler(new GameHandler());
        EventManager.AddHandler(new CodexHandler());
        EventManager.AddHandler(new PlayerDeathHandler());
        EventManager.AddHandler(new ScoreHandler(new ScoreData()));
    }

    static T Find<T>() where T : Component
    {
        GameObject go = Engine.objects.FindLast(o => o.activeInHierarchy && o.GetComponent<T>() != null);
        return go == null ? null : go.GetComponent<T>();
    }

    [Fact]
    public void DeathShowsThePanelWhoseButtonOpensTheScoreScreenAndContinueTakesTheRunHome()
    {
        GameManager.player.Gold = 40;
        EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
        Engine.Frame();
        DeathPanel death = Find<DeathPanel>();
        death.pickButton.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        Assert.NotNull(ScoreScreenManager.ContinueButton);
        Assert.False(carrier.DungeonRunData.Victory || carrier.DungeonRunData.Escape);
        ScoreScreenManager.ContinueButton.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Assert.Equal(140, carrier.SaveData.KingdomGold);
        Assert.Contains(carrier.DungeonRunData, carrier.DungeonRunUploadQueue);
        Assert.True(carrier.ReturnedFromDungeon);
    }

    static CodexMenuPanel OpenMenu()
    {
        Input.keysUp.Add(KeyCode.Escape);
        Engine.Frame();
        Input.EndFrame();
        Engine.Frame();
        Engine.Frame();
        return Find<CodexMenuPanel>();
    }

    [Fact]
    public void EscapeOpensTheMenuPageWithTheRunsButtons()
    {
        CodexMenuPanel menu = OpenMenu();
        Assert.True(menu.inGame);
        Assert.Equal("Surrender", menu.btnRetire.Text);
        menu.btnRetire.FireEvent(InputEventType.MouseRelease);
        Assert.Single(EventManager.GetUnProcessessedEventsByType<ConfirmChoiceEvent>());
    }

    [Fact]
    public void SurrenderIsRefusedInATutorialAndRestartInADaily()
    {
        GameManager.gridManager = new GridManager(new TutorialDungeon01());
        GameManager.gridManager.SetCurrentGrid(GridLevel.CreateNew(20, 20, true, new Tileset("Dungeon")));
        CodexMenuPanel menu = OpenMenu();
        menu.btnRetire.FireEvent(InputEventType.MouseRelease);
        menu.btnRestart.FireEvent(InputEventType.MouseRelease);
        Assert.Empty(EventManager.GetUnProcessessedEventsByType<ConfirmChoiceEvent>());
        Assert.Empty(EventManager.GetUnProcessessedEventsByType<RestartRunEvent>());
        Assert.Equal(2, EventManager.GetUnProcessessedEventsByType<UIShowMessageEvent>().Count);

        carrier.DailyDungeon = true;
        menu.RefreshPanel();
        menu.btnRestart.FireEvent(InputEventType.MouseRelease);
        menu.btnRetire.FireEvent(InputEventType.MouseRelease);
        Assert.Empty(EventManager.GetUnProcessessedEventsByType<RestartRunEvent>());
        Assert.Single(EventManager.GetUnProcessessedEventsByType<ConfirmChoiceEvent>());
    }

    [Fact]
    public void RestartWithTooLittleGoldAsksThenWipesThePrepsAndKeepsARetreat()
    {
        carrier.Preparations.Add(new Bazaar_Apothecary());
        carrier.SaveData.KingdomGold = 0;
        EventManager.AddEvent(new RestartRunEvent(true, false));
        Engine.Frame();
        ConfirmationPanel confirm = Find<ConfirmationPanel>();
        Assert.Equal("Restart this run? The gold spent on it is lost.", confirm.message);
        confirm.buttons[0].FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        Assert.Single(carrier.Preparations);
        Assert.True(carrier.DungeonRunData.Escape);
        Assert.Equal("GameplayScene", Engine.sceneName);
    }

    [Fact]
    public void KillingTheLastBossOpensTheExitAndLeavingWins()
    {
        EnemySpawnHandler spawns = new EnemySpawnHandler();
        EventManager.AddHandler(spawns);
        EventManager.AddHandler(new PickupHandler());
        carrier.IsValueDungeon = true;
        GameManager.player.Gold = 40;
        EnemyBoss boss = new EnemyBoss(10, "Boss", 0, 1f, 1f);
        boss.Setup();
        boss.PlaceInGrid(GameManager.gridManager.CurrentGrid, 4, 5);
        spawns.bossList.Add(typeof(EnemyBoss));
        EventManager.AddEvent(new EnemyDeathEvent(GameManager.player, boss));
        Engine.Frame();
        DungeonExitInteraction exit = (DungeonExitInteraction)GameManager.gridManager.CurrentGrid.GetPickupList(4, 5)[0];
        Assert.NotNull(exit);
        // the exit panel's Leave button; another handler may call the leaving off
        EventManager.AddEvent(new DungeonExitEvent { cancelled = true });
        Engine.Frame();
        Assert.Null(carrier.DungeonRunData);
        EventManager.AddEvent(new DungeonExitEvent());
        Engine.Frame();
        Engine.Frame();
        Assert.True(carrier.DungeonRunData.Victory);
        Assert.NotNull(Find<MainStatPanel>());
        // the pocket and the first win with the class
        Assert.Equal(90, carrier.LootData.goldTotal);
        ScoreScreenManager.ContinueButton.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Assert.Equal(190, carrier.SaveData.KingdomGold);
    }

    [Fact]
    public void AProtectedDeathEndsNothing()
    {
        EventManager.AddHandler(new PlayerDeathProtectionHandler());
        DeathPanel before = Find<DeathPanel>();
        EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
        Engine.Frame();
        Assert.Equal(1, GameManager.player.Health);
        Assert.Same(before, Find<DeathPanel>());
    }

    [Fact]
    public void OwnedSteamStoresAccumulatedStatsAndSetsAchievements()
    {
        System.Environment.SetEnvironmentVariable("STEAM_STANDIN", "1");
        try
        {
            new GameObject("Steamworks").AddComponent<Steamworks>();
            ((ManagedSteam.StandInApps)Steamworks.SteamInterface.Apps).Subscribed = true;
            EventManager.AddHandler(new StatsHandler());
            EventManager.AddHandler(new SteamAchievementHandler());
            Engine.Frame();
            Engine.Frame();
            EventManager.AddEvent(new SaveStatAccumulatorEvent("EnemyKill", "Goblin", 3));
            GameManager.player.Effects.AddEffect(typeof(MightEffect));
            GameManager.player.Effects.AddEffect(typeof(DeathProtectionEffect));
            GameManager.player.Effects.AddEffect(typeof(StoneSkinEffect));
            EventManager.AddEvent(new TestRoboCopEvent());
            Engine.Frame();
            int kills;
            bool robocop;
            Steamworks.SteamInterface.Stats.GetStat("EnemyKill", out kills);
            Steamworks.SteamInterface.Stats.GetAchievement("ACHIEVEMENT_ROBOCOP", out robocop);
            Assert.Equal(3, kills);
            Assert.True(robocop);
            Assert.Equal(3, carrier.StatsList["EnemyKill|Goblin"]);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
            Steamworks.SteamInterface = null;
        }
    }
}
