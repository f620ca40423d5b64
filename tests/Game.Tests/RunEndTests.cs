/*
 * Rebuilds in the constructor the state a dungeon run leaves behind: a fresh EventManager and
 * InfoCarrier, a 20 by 20 grid, a Fighter player, and the quest and interface managers, all
 * registered in static GameManager fields, plus the handlers the gameplay root adds. Each case
 * then adds any extra handlers it needs, posts events, fires buttons or feeds Input, and steps
 * Engine.Frame. It checks the outcome on the carrier, on ScoreScreenManager, on panels found among
 * Engine.objects, and on saved files or server uploads. The DailyServer fixture gives the address
 * used as GAME_SERVER, and every environment variable a case sets is cleared again in a finally
 * block.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The run's end: the state a dungeon leaves is built through the real classes, the scene's
// handlers are added as the gameplay root adds them, and frames run.
public class RunEndTests : IClassFixture<DailyServer>
{
    /// <summary>
    /// The carrier built fresh for each case; the cases read run, score, save and stats results
    /// from it.
    /// </summary>
    readonly InfoCarrier carrier;

    public RunEndTests()
    {
        // Nothing other tests left behind (their InfoCarrier, a kingdom).
        foreach (GameObject go in Engine.objects.ToArray())
        {
            // Clearing keepOnLoad lets the LoadNow below drop every object from earlier cases,
            // including their carrier and kingdom.
            go.keepOnLoad = false;
        }
        Engine.sceneLoader = null;
        Engine.LoadNow("");
        new GameObject("EventManager").AddComponent<EventManager>();
        carrier = new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        carrier.SaveData = new SaveData();
        // 100 is the base the gold checks count from: it stays 100 after a death, becomes 190
        // after a win that loots 90, and becomes 200 after a crashed run's refund.
        carrier.SaveData.KingdomGold = 100;
        carrier.ClassChoice = typeof(ClassFighter);
        carrier.RaceChoice = typeof(RaceHuman);
        carrier.Dungeon = typeof(SimpleDungeon01);
        carrier.Preparations = new List<BuildingSlot>();
        carrier.CodexEntries = new HashSet<string> { "0|codexContentsPage", "0|codexQuestsPage" };
        carrier.CodexEntriesNew = new HashSet<string>();
        GameManager.dungeon = new SimpleDungeon01();
        GameManager.gridManager = new GridManager(GameManager.dungeon);
        // A revealed 20 by 20 grid gives room for the bosses, stones and reveals the cases place
        // at small coordinates.
        GameManager.gridManager.SetCurrentGrid(GridLevel.CreateNew(20, 20, true, new Tileset("Dungeon")));
        new GameObject("Main Camera").AddComponent<Camera>();
        GameManager.player = new PlayerObject(new ClassFighter(), new RaceHuman(false));
        GameManager.questManager = new GameObject("QuestManager").AddComponent<QuestManager>();
        GameManager.interfaceManager = new GameObject("InterfaceManager").AddComponent<InterfaceManager>();
        // The handlers the gameplay root adds; cases that need movement, glyphs, stats or Steam
        // register their own on top.
        EventManager.AddHandler(new InventoryHandler());
        EventManager.AddHandler(new SystemHandler());
        EventManager.AddHandler(new GameHandler());
        EventManager.AddHandler(new CodexHandler());
        EventManager.AddHandler(new PlayerDeathHandler());
        EventManager.AddHandler(new ScoreHandler(new ScoreData()));
    }

    /// <summary>
    /// FindLast returns the most recently created active object that carries T, so a panel opened
    /// later wins over an earlier one. With no match it returns null rather than throwing.
    /// </summary>
    static T Find<T>() where T : Component
    {
        GameObject go = Engine.objects.FindLast(o => o.activeInHierarchy && o.GetComponent<T>() != null);
        return go == null ? null : go.GetComponent<T>();
    }

    [Fact]
    public void DeathShowsThePanelWhoseButtonOpensTheScoreScreenAndContinueTakesTheRunHome()
    {
        // A value dungeon with 40 gold in the pocket sets up the later check that a death pays
        // none of it to the kingdom.
        carrier.IsValueDungeon = true;
        GameManager.player.Gold = 40;
        EventManager.AddHandler(new ClickHandler());
        EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
        Engine.Frame();
        DeathPanel death = Find<DeathPanel>();
        // The death removes the ClickHandler added just before it, so grid clicks stop while the
        // death panel is up.
        Assert.Null(EventManager.GetHandlerByType(typeof(ClickHandler)));
        death.pickButton.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        Assert.NotNull(ScoreScreenManager.ContinueButton);
        // A death records neither a victory nor an escape in the run data.
        Assert.False(carrier.DungeonRunData.Victory || carrier.DungeonRunData.Escape);
        ScoreScreenManager.ContinueButton.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        // a dead hero's pocket is lost
        Assert.Equal(100, carrier.SaveData.KingdomGold);
        // Continue queues the run record for upload and marks the carrier as returned from a
        // dungeon.
        Assert.Contains(carrier.DungeonRunData, carrier.DungeonRunUploadQueue);
        Assert.True(carrier.ReturnedFromDungeon);
    }

    // The daily's score screen as the player meets it: its board opens over the score panels and a
    // column's button under the pointer takes the click.
    [Fact]
    public void J34_OnADailysScoreScreenAClickOnAColumnSortsTheBoard()
    {
        // The daily flag makes the death exit open the daily score screen; two frames let it build
        // before the leaderboard is asked for.
        carrier.DailyDungeon = true;
        EventManager.AddEvent(new DungeonDeathExitEvent());
        Engine.Frame();
        Engine.Frame();
        EventManager.AddEvent(new ShowLeaderboardEvent(false, false, true));
        Engine.Frame();
        DailyLeaderboardWeekdayPanel board = ScoreScreenManager.WeekdayLeaderboardPanel;
        // A smaller z than the restart button's is what puts the board over the score panels.
        Assert.True(board.transform.position.z < ScoreScreenManager.RestartButton.transform.position.z);
        // The second column button is the one that sorts by xpColumnName.
        ColumnSortButton xp = board.GetComponentsInChildren<ColumnSortButton>()[1];
        // The pointer is set one unit right of and 0.4 above the button's position, inside its
        // area, so the button is under it.
        Input.mouse = Camera.main.WorldToScreenPoint(xp.transform.position + new Vector3(1f, 0.4f, 0f));
        for (int frame = 0; frame < 4; frame++)
        {
            // The button is held only in frame 1, so the four frames give up, down, up, up: one
            // press and release. EndFrame after each frame clears that frame's input.
            Input.SetButton(0, frame == 1);
            Engine.Frame();
            Input.EndFrame();
        }
        Assert.Equal(DailyLeaderboardHandler.xpColumnName, board.sortColumn);
    }

    static CodexMenuPanel OpenMenu()
    {
        // The Escape key-up is seen for one frame only, since EndFrame removes it; the two further
        // frames let the menu panel open.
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
        // In a running dungeon the menu is in-game mode, so its retire button reads "Surrender".
        Assert.True(menu.inGame);
        Assert.Equal("Surrender", menu.btnRetire.Text);
        menu.btnRetire.FireEvent(InputEventType.MouseRelease);
        // Surrender only queues a ConfirmChoiceEvent; nothing ends until the first confirmation
        // button is pressed.
        Assert.Single(EventManager.GetUnProcessessedEventsByType<ConfirmChoiceEvent>());
        Engine.Frame();
        Find<ConfirmationPanel>().buttons[0].FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        Assert.NotNull(GameObject.Find("ScoreScreenManager"));
        // After surrendering, the score screen is up and no CodexMainPanel is still registered.
        Assert.DoesNotContain(Engine.objects, o => o.GetComponent<CodexMainPanel>() != null && o.GetComponent<CodexMainPanel>().Registered);
    }

    [Fact]
    public void ClosingTheMenuGivesTheGridBack()
    {
        EventManager.AddEvent(new UIShowMenuEvent());
        for (int i = 0; i < 4; i++)
        {
            Engine.Frame();
        }
        // The open menu sets FullscreenBlocking, and Back to game clears it two frames later.
        Assert.True(GameManager.interfaceManager.FullscreenBlocking);
        Find<CodexMenuPanel>().btnBackToGame.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        Assert.False(GameManager.interfaceManager.FullscreenBlocking);
    }

    [Fact]
    public void SurrenderIsRefusedInATutorialAndRestartInADaily()
    {
        // A grid manager built on TutorialDungeon01 makes the menu treat the run as a tutorial.
        GameManager.gridManager = new GridManager(new TutorialDungeon01());
        GameManager.gridManager.SetCurrentGrid(GridLevel.CreateNew(20, 20, true, new Tileset("Dungeon")));
        CodexMenuPanel menu = OpenMenu();
        menu.btnRetire.FireEvent(InputEventType.MouseRelease);
        menu.btnRestart.FireEvent(InputEventType.MouseRelease);
        Assert.Empty(EventManager.GetUnProcessessedEventsByType<ConfirmChoiceEvent>());
        Assert.Empty(EventManager.GetUnProcessessedEventsByType<RestartRunEvent>());
        // In the tutorial, both buttons are refused with one message each, which gives two
        // UIShowMessageEvents and neither a confirmation nor a restart.
        Assert.Equal(2, EventManager.GetUnProcessessedEventsByType<UIShowMessageEvent>().Count);

        carrier.DailyDungeon = true;
        // RefreshPanel makes the menu take in the daily flag; a daily then refuses the restart but
        // still asks to confirm a surrender.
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
        // With no kingdom gold, RestartRunEvent(true, false) asks first with the gold-loss
        // message.
        carrier.SaveData.KingdomGold = 0;
        EventManager.AddEvent(new RestartRunEvent(true, false));
        Engine.Frame();
        ConfirmationPanel confirm = Find<ConfirmationPanel>();
        Assert.Equal("Restart this run? The gold spent on it is lost.", confirm.message);
        confirm.buttons[0].FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        Assert.Single(carrier.Preparations);
        // After confirming, the run is recorded as an escape and GameplayScene is loaded again.
        Assert.True(carrier.DungeonRunData.Escape);
        Assert.Equal("GameplayScene", Engine.sceneName);
    }

    [Fact]
    public void RestartWithEnoughGoldPaysThePrepsAgainInTheSave()
    {
        carrier.Preparations.Add(new Bazaar_Apothecary());
        // A Guid-based profile name gives this case its own save file, which it deletes at the
        // end.
        carrier.SaveData.profileName = "restart-" + System.Guid.NewGuid();
        EventManager.AddHandler(new SaveLoadHandler());
        EventManager.AddEvent(new RestartRunEvent(false, false));
        Engine.Frame();
        Engine.Frame();
        // The saved gold falls from 100 to 0, so the restart paid for the Apothecary again before
        // saving.
        Assert.Equal(0, new FileIO().LoadProfile(carrier.SaveData.profileName).KingdomGold);
        Assert.Equal("GameplayScene", Engine.sceneName);
        new FileIO().DeleteProfile(carrier.SaveData.profileName);
    }

    [Fact]
    public void ARunThatCannotStartIsMarkedCrashedAndTheKingdomRefundsItsPrepsOnce()
    {
        // DungeonBuilderBase as the dungeon makes the run fail to start; the sceneLoader builds a
        // KingdomManager whenever a scene is loaded.
        carrier.Dungeon = typeof(DungeonBuilderBase);
        carrier.Preparations.Add(new Bazaar_Apothecary());
        Engine.sceneLoader = name => new GameObject("KingdomManager").AddComponent<KingdomManager>();
        new GameObject("GameManager").AddComponent<GameManager>();
        for (int i = 0; i < 5; i++) Engine.Frame();
        Engine.sceneLoader = null;
        Assert.Equal("KingdomScene", Engine.sceneName);
        // 200 is the starting 100 plus the refunded preparations. Crashed is cleared afterwards,
        // which keeps the refund from being paid a second time.
        Assert.Equal(200, KingdomManager.kingdom.Gold);
        Assert.False(carrier.Crashed);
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
        // Listing the boss type in bossList makes its death count as the last boss, and the exit
        // appears on the boss's tile at (4, 5).
        spawns.bossList.Add(typeof(EnemyBoss));
        EventManager.AddEvent(new EnemyDeathEvent(GameManager.player, boss));
        Engine.Frame();
        DungeonExitInteraction exit = (DungeonExitInteraction)GameManager.gridManager.CurrentGrid.GetPickupList(4, 5)[0];
        Assert.Equal(typeof(UIAddDungeonBossExitPanel), exit.pickupEventType);
        // the exit panel's Leave button; another handler may call the leaving off
        EventManager.AddEvent(new DungeonExitEvent { cancelled = true });
        Engine.Frame();
        // A cancelled exit records no run data.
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
        // Continue adds the 90 looted to the starting 100, which gives 190.
        Assert.Equal(190, carrier.SaveData.KingdomGold);
    }

    // J83/J33: melee strikes are the attacks; their damage and a spell's are the damage dealt that the score screen shows and the daily uploads.
    [Fact]
    public void J83_TheScoreScreenShowsTheDamageDealtAndTheAttacks()
    {
        EventManager.AddEvent(new PlayerDealMeleeDamageEvent(GameManager.player, null, 4, false, 0f, null));
        EventManager.AddEvent(new PlayerDealSpellDamageEvent(GameManager.player, null, 3, false, null));
        EventManager.AddEvent(new DungeonDeathExitEvent());
        Engine.Frame();
        Engine.Frame();
        // Melee 4 plus spell 3 makes 7 damage, and only the melee strike counts as an attack,
        // which gives 1.
        Assert.Equal((7, 1), (carrier.ScoreData.totalDamageDealt, carrier.ScoreData.numAttacks));
        Assert.Contains(Find<MainStatPanel>().GetComponentsInChildren<TextMeshBase>(), t => t.Text == "7");
    }

    // J83: the mana paid for a glyph and the health and mana that revealed blocks give back are the score screen's Mana spent and Regen.
    [Fact]
    public void J83_TheScoreScreenShowsTheManaSpentOnGlyphsAndTheRegen()
    {
        EventManager.AddHandler(new MoveHandler());
        EventManager.AddHandler(new GlyphHandler());
        PlayerObject player = GameManager.player;
        player.Inventory.AddSlot(new InventorySlot(InventoryItemType.Key, 1));
        // Using the Might glyph counts as 2 mana spent; the reveal at (5, 5) while at 5 health
        // should then give 5 health regen and 2 mana regen.
        MightGlyph might = new MightGlyph();
        EventManager.AddEvent(new InventoryAddItemEvent(player, might));
        EventManager.AddEvent(new InventoryTryUseItemEvent(null, might));
        Engine.Frame();
        player.Health = 5;
        MoveHandler.Reveal(GameManager.gridManager.CurrentGrid, 5, 5, true);
        EventManager.AddEvent(new DungeonDeathExitEvent());
        Engine.Frame();
        Engine.Frame();
        Assert.Equal((2, 5, 2), (carrier.ScoreData.numManaSpend, carrier.ScoreData.healthRegen, carrier.ScoreData.manaRegen));
    }

    // J84: a boss killed, an effect met by the player or on an enemy met, a god worshipped and an epitaph read unlock their codex entries.
    [Fact]
    public void J84_KillsEffectsWorshipAndEpitaphsUnlockTheirCodexEntries()
    {
        EventManager.AddHandler(new AttackHandler());
        EventManager.AddHandler(new GodHandler());
        EventManager.AddHandler(new GraveStoneHandler());
        // The boss's tile is revealed before the boss is placed there; the boss and the effect on
        // it are among the things the player must have met to unlock their entries.
        GameManager.gridManager.CurrentGrid.terrain[4, 5].RevealLevel = 2;
        EnemyBoss boss = new EnemyBoss(10, "Boss", 0, 1f, 1f);
        boss.Setup();
        boss.PlaceInGrid(GameManager.gridManager.CurrentGrid, 4, 5);
        boss.Effects.AddEffect(typeof(SlowedEffect));
        GameManager.player.Effects.AddEffect(typeof(MightEffect));
        EventManager.AddEvent(new EnemyDeathEvent(GameManager.player, boss));
        GodBinlor god = new GodBinlor();
        EventManager.AddEvent(new WorshipGodEvent(god.HandlerType, god));
        QuestTrigger stone = new QuestTrigger(typeof(GraveStoneReadEvent01), 3084);
        stone.PlaceInGrid(GameManager.gridManager.CurrentGrid, 1, 2);
        EventManager.AddEvent(new GraveStoneReadEvent01(stone));
        // The kill, the worship and the stone read are all taken in the same single frame.
        Engine.Frame();
        Assert.Subset(carrier.CodexEntries, new HashSet<string> { "3|EnemyBoss", "6|EffectCodex_MightEffect", "7|EffectCodex_SlowedEffect", "9|main|GodBinlor", "8|DungeonSign_GraveStone01" });
    }

    // J86: the score screen sends the run's statistics to the game server.
    [Fact]
    public void J86_TheScoreScreenUploadsTheStatistics()
    {
        EventManager.AddHandler(new StatsHandler());
        EventManager.AddEvent(new SaveStatAccumulatorEvent("EnemyKill", "Goblin", 2));
        System.Environment.SetEnvironmentVariable("GAME_SERVER", DailyServer.address);
        try
        {
            EventManager.AddEvent(new DungeonDeathExitEvent());
            // Frames run for up to 200 steps, until the Goblin counter is back at 0, which marks
            // the upload the server accepted.
            for (int i = 0; i < 200 && !(carrier.StatsList.ContainsKey("EnemyKill|Goblin") && carrier.StatsList["EnemyKill|Goblin"] == 0); i++) Engine.Frame();
            Assert.Equal(0, carrier.StatsList["EnemyKill|Goblin"]);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("GAME_SERVER", null);
        }
    }

    // J86: the retreat "Restart run" records waits through the scene's reload, so the restarted run's score screen has both run ends to upload.
    [Fact]
    public void J86_ARestartedRunsStatWaitsThroughTheReload()
    {
        EventManager.AddHandler(new StatsHandler());
        // On reload the sceneLoader rebuilds a camera and a GameManager, so the restarted run can
        // reach its own death exit.
        Engine.sceneLoader = name => { new GameObject("Main Camera").AddComponent<Camera>(); new GameObject("GameManager").AddComponent<GameManager>(); };
        EventManager.AddEvent(new RestartRunEvent(false, false));
        for (int i = 0; i < 3; i++) Engine.Frame();
        EventManager.AddEvent(new DungeonDeathExitEvent());
        for (int i = 0; i < 3; i++) Engine.Frame();
        // The restart's retreat and the later death each add a RunEnd stat, and both are still
        // pending after the reload.
        Assert.Equal(new List<string> { "RunEnd", "RunEnd" }, carrier.PendingStats.ConvertAll(s => s.action));
    }

    [Fact]
    public void J25_AWonRunWinsItsChosenQuestButNotAQuestSetInAnotherDungeon()
    {
        // Only the chosen quest is won; TutorialDungeon01Quest stays incomplete because this run
        // is in SimpleDungeon01.
        carrier.ActiveQuest = new EasyFighterQuest();
        GameManager.questManager.CurrentQuests.Add(carrier.ActiveQuest);
        GameManager.questManager.CurrentQuests.Add(new TutorialDungeon01Quest());
        EventManager.AddEvent(new PlayerVictoryEvent());
        EventManager.AddEvent(new DungeonExitEvent());
        Engine.Frame();
        Assert.True(carrier.ActiveQuest.Complete);
        Assert.False(GameManager.questManager.CurrentQuests[1].Complete);
    }

    [Fact]
    public void AProtectedDeathEndsNothing()
    {
        EventManager.AddHandler(new PlayerDeathProtectionHandler());
        DeathPanel before = Find<DeathPanel>();
        EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
        Engine.Frame();
        // The protection leaves the player at 1 health, and Find returns the same death panel (or
        // null) as before, so no new one opened.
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
            // a won standard run: a block revealed below full health is a used health tile, at full mana a wasted mana tile
            carrier.Dungeon = typeof(HalflingDungeon);
            carrier.IsValueDungeon = true;
            GameManager.player.Health = 5;
            EventManager.AddEvent(new RevealEvent(GameManager.gridManager.CurrentGrid, 1, 1, true));
            EventManager.AddEvent(new PlayerVictoryEvent());
            EventManager.AddEvent(new DungeonExitEvent());
            Engine.Frame();
            int kills;
            bool robocop, tileWaste;
            // The stat and both achievements are read back from the Steam interface after the won
            // run.
            Steamworks.SteamInterface.Stats.GetStat("EnemyKill", out kills);
            Steamworks.SteamInterface.Stats.GetAchievement("ACHIEVEMENT_ROBOCOP", out robocop);
            Steamworks.SteamInterface.Stats.GetAchievement("ACHIEVEMENT_TILEWASTE", out tileWaste);
            Assert.Equal(3, kills);
            Assert.True(robocop && tileWaste);
            // At 5 health the revealed block counts as one used health tile; mana was full, so it
            // also counts as one wasted mana tile.
            Assert.Equal((1, 0, 0, 1), (carrier.ScoreData.healthTiles, carrier.ScoreData.healthTilesWasted, carrier.ScoreData.manaTiles, carrier.ScoreData.manaTilesWasted));
            Assert.Equal(3, carrier.StatsList["EnemyKill|Goblin"]);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("STEAM_STANDIN", null);
            // Resetting SteamInterface keeps the Steam setup from reaching later cases.
            Steamworks.SteamInterface = null;
        }
    }

    static PaperTextButton Tab(Component _book, string _name)
    {
        // Returns the first PaperTextButton under _book whose object has that name, or null when
        // the book has no such tab.
        return System.Array.Find(_book.GetComponentsInChildren<PaperTextButton>(), b => b.name == _name);
    }

    [Fact]
    public void CodexPagesShowUnlockedEntriesMarkNewOnesAndDropRemovedOnes()
    {
        new FireballGlyph().AddedToInventory(GameManager.player);
        EventManager.AddEvent(new CodexAddClassEntryEvent("ClassFighter"));
        EventManager.AddEvent(new CodexAddCreditEntryEvent("CodexCredits_QCF01"));
        Engine.Frame();
        // A glyph added to the inventory is marked new; a credit entry is not.
        Assert.Contains("1|FireballGlyph", carrier.CodexEntriesNew);
        Assert.DoesNotContain("10|CodexCredits_QCF01", carrier.CodexEntriesNew);
        CodexMenuPanel menu = OpenMenu();
        // the glyphs tab closes the menu and opens the glyph pages
        Tab(menu.myParent, "glyphs").FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Engine.Frame();
        CodexEntryPanel glyph = Find<CodexEntryPanel>();
        Assert.Equal(new FireballGlyph().Name, glyph.GetComponentsInChildren<TextMeshBase>()[0].Text);
        Assert.Contains(glyph.GetComponentsInChildren<TextMeshBase>(), t => t.Text == "New!");
        // Opening the glyph page shows "New!" once and removes the entry from the new set.
        Assert.DoesNotContain("1|FireballGlyph", carrier.CodexEntriesNew);
        Assert.True(menu == null);

        CodexMainPanel book = Find<CodexMainPanel>();
        EventManager.AddEvent(new CodexSeekItemEvent(book, "4|ClassFighter"));
        Engine.Frame();
        Assert.NotNull(Find<CodexClassPanel>());
        // Seeking the class entry opens its class panel, which has no "<" tab.
        Assert.Null(Tab(book, "<"));

        EventManager.AddEvent(new CodexRemoveEntryEvent("1|FireballGlyph"));
        Engine.Frame();
        // After the glyph entry is removed, reopening the book on the classes page drops the
        // glyphs tab and keeps credits.
        book.SetPage(CodexCategoryEnum.classes, 0);
        Assert.Null(Tab(book, "glyphs"));
        Assert.NotNull(Tab(book, "credits"));
        // The save copies the carrier's entries into a list, so the unlocked class entry is kept.
        SaveData saved = new SaveData { CodexEntries = new List<string>(carrier.CodexEntries) };
        Assert.Contains("4|ClassFighter", saved.CodexEntries);
    }

    [Fact]
    public void TheDebugConsoleShowsCapturedLinesAndClears()
    {
        System.Environment.SetEnvironmentVariable("UNITY_DEBUG_BUILD", "1");
        try
        {
            // The debug build flag and CaptureAllLogs let Debug.Log lines reach the console.
            DebugConsole.CaptureAllLogs = true;
            // only this test's dungeon reads the key
            Engine.objects.FindAll(o => o.GetComponent<InterfaceManager>() != null && o != GameManager.interfaceManager.gameObject).ForEach(o => o.SetActive(false));
            Debug.Log("a line for the console");
            // BackQuote opens the console, and its drawn labels and buttons are collected in
            // GUI.FrameLines.
            Input.keysUp.Add(KeyCode.BackQuote);
            Engine.Frame();
            Input.EndFrame();
            Assert.Contains("label: a line for the console", GUI.FrameLines);
            // Clear is pressed for one frame and released before the next, after which the line is
            // gone but the Clear button is still drawn.
            GUI.PressedButton = "Clear";
            Engine.Frame();
            GUI.PressedButton = null;
            Engine.Frame();
            Assert.DoesNotContain("label: a line for the console", GUI.FrameLines);
            Assert.Contains("button: Clear", GUI.FrameLines);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("UNITY_DEBUG_BUILD", null);
            // The console is hidden again so later cases do not draw it.
            DebugConsole.Visible = false;
        }
    }

    [Fact]
    public void StatisticsWaitUntilTheGameServerHasThem()
    {
        EventManager.AddHandler(new StatsHandler());
        EventManager.AddEvent(new SaveStatAccumulatorEvent("EnemyKill", "Goblin", 2));
        EventManager.AddEvent(new SaveStatEvent("RunEnd", "retreat"));
        EventManager.AddEvent(new UploadStatAccumulatorEvent());
        for (int i = 0; i < 5; i++) Engine.Frame();
        // no server: kept for the next upload
        Assert.Equal(2, carrier.StatsList["EnemyKill|Goblin"]);
        System.Environment.SetEnvironmentVariable("GAME_SERVER", DailyServer.address);
        try
        {
            EventManager.AddEvent(new UploadStatAccumulatorEvent());
            // With the server set, frames run until the count is reset to 0 or 200 frames pass.
            for (int i = 0; i < 200 && carrier.StatsList["EnemyKill|Goblin"] != 0; i++) Engine.Frame();
            Assert.Equal(0, carrier.StatsList["EnemyKill|Goblin"]);
        }
        finally
        {
            System.Environment.SetEnvironmentVariable("GAME_SERVER", null);
        }
        EventManager.AddEvent(new EncouragementsShowEvent(false));
        // The values are set after the event is posted but before the frame, so the message panel
        // shows them when it is built.
        carrier.EncouragementValues = new Dictionary<string, int> { { "bossDamagePercent", 40 } };
        Engine.Frame();
        Assert.Contains("bossDamagePercent: 40", Find<MessagePanel>().GetComponentsInChildren<TextMeshBase>()[0].Text);
    }
}
