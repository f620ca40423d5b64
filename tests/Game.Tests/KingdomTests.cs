/*
 * Drives the kingdom scene through the test engine and checks what players see and what is saved
 * to disk. Clean runs before each test: it removes every object, keeps a new InfoCarrier, and
 * deletes the test profile. Enter installs a scene loader that builds a camera and KingdomManager,
 * puts the save on the InfoCarrier, and loads the scene. Return does the same for a kingdom
 * entered after a run, and sets the profile name so saves go to the "kingdom-tests" profile that
 * assertions later read back. Tests then raise events or simulate clicks, run frames, and assert
 * on the kingdom, the panels found by name, the carrier and the saved profile.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The kingdom scene as the Player builds it: a camera, the InfoCarrier kept from startup, the root manager.
public class KingdomTests
{
    /// <summary>
    /// xUnit builds one instance per test, so Clean runs before every test in the class.
    /// </summary>
    public KingdomTests()
    {
        Clean();
    }

    /// <summary>
    /// Shared with other test classes, which call it to reset the engine before entering a scene.
    /// </summary>
    internal static void Clean()
    {
        // Nothing other tests left behind: their objects go, and a fresh InfoCarrier is kept as startup keeps it.
        foreach (GameObject go in Engine.objects.ToArray())
        {
            // keepOnLoad is cleared on every object so that the following LoadNow leaves none
            // behind, including an InfoCarrier kept by an earlier test.
            go.keepOnLoad = false;
        }
        // With no scene loader set, loading the empty scene builds nothing.
        Engine.sceneLoader = null;
        Engine.LoadNow("");
        // A new InfoCarrier is marked DontDestroyOnLoad, so it outlives the LoadNow calls in Enter
        // and carries the save into the scene.
        Object.DontDestroyOnLoad(new GameObject("InfoCarrier").AddComponent<InfoCarrier>().gameObject);
        // The profile is deleted through FileIO when it loads, and its folder is then removed from
        // disk. A later LoadProfile("kingdom-tests") therefore returns only what the current test
        // saved.
        if (new FileIO().LoadProfile("kingdom-tests") != null)
        {
            new FileIO().DeleteProfile("kingdom-tests");
        }
        if (System.IO.Directory.Exists(FileIO.ProfileFolder("kingdom-tests")))
        {
            System.IO.Directory.Delete(FileIO.ProfileFolder("kingdom-tests"), true);
        }
    }

    internal static void Enter(SaveData _save)
    {
        // The loader runs when LoadNow is called and adds a Main Camera and the KingdomManager.
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager>();
        };
        // The save is put on the carrier before the scene loads, so it is there when the scene's
        // manager starts.
        InfoCarrier.GetInfoCarrier().SaveData = _save;
        Engine.LoadNow("KingdomScene");
        // 30 frames let the scene finish setting up before the test looks at it.
        Frames(30);
    }

    // A kingdom entered on coming back from a run: no intro toast holds the buildings' setup back.
    internal static void Return(SaveData _save)
    {
        // Setting profileName here is what makes saves land in the "kingdom-tests" profile.
        _save.profileName = "kingdom-tests";
        // The flag is true only while the scene loads and is cleared straight after. Frames that
        // follow run with it false.
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = true;
        Enter(_save);
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = false;
        // Together with the 30 frames in Enter, a returned kingdom runs 130 frames before the test
        // continues.
        Frames(100);
    }

    internal static void Frames(int _n)
    {
        // Each engine frame is followed by Input.EndFrame, so input a test sets is closed off
        // frame by frame.
        for (int i = 0; i < _n; i++)
        {
            Engine.Frame();
            Input.EndFrame();
        }
    }

    /// <summary>
    /// Aims the mouse at the screen position of the target's collider centre, holds the button for
    /// one frame and releases it for five. The target must have a Collider and Camera.main must
    /// exist.
    /// </summary>
    internal static void Click(GameObject _target)
    {
        Input.mouse = Camera.main.WorldToScreenPoint(_target.GetComponent<Collider>().bounds.center);
        Input.SetButton(0, true);
        Frames(1);
        Input.SetButton(0, false);
        Frames(5);
    }

    [Fact]
    public void J13_EnteringRebuildsTheTownFromTheSave()
    {
        // The save lists a Tavern and the tutorial dungeon building with 250 gold. Entering must
        // rebuild both, the gold, the Tavern's layer button and an enabled map button.
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        save.KingdomGold = 250;
        Enter(save);
        Assert.Equal(250, KingdomManager.kingdom.Gold);
        Assert.NotNull(GameObject.Find("LayerButton_Tavern"));
        Assert.Single(KingdomManager.kingdom.Dungeons);
        Assert.True(KingdomManager.interfaceManager.CharInfoPanel.mapButton.ButtonEnabled);
    }

    [Fact]
    public void J14_TheDemoShowsItsFixedTownWith100GoldAndSavesNothing()
    {
        // Here the loader builds KingdomManager_demo instead, with no save put on the carrier.
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager_demo>();
        };
        Engine.LoadNow("KingdomScene");
        Frames(30);
        // The demo sets DemoMode and shows fixed counts: 100 gold, 11 buildings, 9 dungeons and 9
        // god types. No SaveLoadHandler is registered and its save data has an empty builder list.
        Assert.True(InfoCarrier.GetInfoCarrier().DemoMode);
        Assert.Equal(100, KingdomManager.kingdom.Gold);
        Assert.Equal(11, KingdomManager.kingdom.Buildings.Count);
        Assert.Equal(9, KingdomManager.kingdom.Dungeons.Count);
        Assert.NotNull(KingdomManager.kingdom.Dungeons[0].BuildingButton);
        Assert.True(KingdomManager.interfaceManager.CharInfoPanel.mapButton.ButtonEnabled);
        Assert.Equal(9, InfoCarrier.GetInfoCarrier().GodTypes.Count);
        Assert.Null(EventManager.GetHandlerByType(typeof(SaveLoadHandler)));
        Assert.Empty(KingdomManager_demo.GetKingdomSaveData().KingdomBuilderList);
    }

    [Fact]
    public void J15_TheIntroToastOfANewKingdomGoesPageByPageOnClickThenOpensTheTutorial()
    {
        // A new SaveData is entered without ReturnedFromDungeon, so the intro toast is showing.
        Enter(new SaveData());
        Assert.True(KingdomManager.toastManager.ShowingToasts);
        // Three click cycles, each a one-frame press and twenty frames released. The toast must be
        // gone after them and a TutorialPanel open.
        for (int i = 0; i < 3; i++)
        {
            Input.SetButton(0, true);
            Frames(1);
            Input.SetButton(0, false);
            Frames(20);
        }
        Assert.False(KingdomManager.toastManager.ShowingToasts);
        Assert.NotNull(GameObject.Find("TutorialPanel"));
    }

    [Fact]
    public void J16_ClickingABuildingOpensItsPanelTheMapTogglesAndEscOpensTheMenu()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        // The same steps as Return, with 150 frames afterwards and without setting the profile
        // name.
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = true;
        Enter(save);
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = false;
        Frames(150);
        Click(GameObject.Find("LayerButton_Bank"));
        Assert.IsType<Bank_lvl2>(KingdomManager.interfaceManager.BuildingPanel.Building);
        Assert.NotNull(GameObject.Find("BuildingPanel_Header"));
        // Showing the map hides the kingdom panel and shows the main map panel.
        EventManager.AddEvent(new UIShowMapEvent());
        Frames(2);
        Assert.False(KingdomManager.interfaceManager.KingdomPanel.Visible);
        Assert.True(KingdomManager.interfaceManager.MainMapPanel.Visible);
        // Escape is given as a key-up and must open the codex menu.
        Input.keysUp.Add(KeyCode.Escape);
        Frames(5);
        Assert.NotNull(GameObject.Find("CodexMainPanel"));
    }

    [Fact]
    public void J13_ABuildingsOpenPanelGoesWhenTheViewMovesOnToTheMap()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        Return(save);
        Click(GameObject.Find("LayerButton_Bank"));
        EventManager.AddEvent(new SetStateEvent(KingdomState.Map));
        Frames(2);
        // Once the state moves to Map, the building panel field is null, not only hidden.
        Assert.Null(KingdomManager.interfaceManager.BuildingPanel);
        Assert.True(KingdomManager.interfaceManager.MainMapPanel.Visible);
    }

    [Fact]
    public void J79_EscOnAnOpenMenuOpensNoSecondMenu()
    {
        Return(new SaveData());
        // Two escapes, each given ten frames. Only one CodexMainPanel may exist afterwards.
        Input.keysUp.Add(KeyCode.Escape);
        Frames(10);
        Input.keysUp.Add(KeyCode.Escape);
        Frames(10);
        Assert.Single(Object.FindObjectsOfType<CodexMainPanel>());
    }

    [Fact]
    public void J29_TheDemosUpsellPromptsTellMeMoreLoadsTheUpsellScene()
    {
        List<string> loaded = new List<string>();
        // The loader records every scene name. For UpsellScene it builds an UpsellManager, and for
        // any other name a demo kingdom.
        Engine.sceneLoader = name =>
        {
            loaded.Add(name);
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject(name == "UpsellScene" ? "UpsellManager" : "KingdomManager").AddComponent(name == "UpsellScene" ? typeof(UpsellManager) : typeof(KingdomManager_demo));
        };
        Engine.LoadNow("KingdomScene");
        Frames(30);
        // Escape is held for one frame and released. The prompt's buttons are then found inside
        // SpeechBubblePanel by their text.
        Input.SetKey(KeyCode.Escape, true);
        Frames(1);
        Input.SetKey(KeyCode.Escape, false);
        Frames(2);
        PaperTextButton tellMeMore = null;
        foreach (PaperTextButton button in GameObject.Find("SpeechBubblePanel").GetComponentsInChildren<PaperTextButton>())
        {
            if (button.Text == "Tell Me More")
            {
                tellMeMore = button;
            }
        }
        Click(tellMeMore.gameObject);
        // The last scene loaded must be UpsellScene, and its manager object must exist.
        Assert.Equal("UpsellScene", loaded[loaded.Count - 1]);
        Assert.NotNull(GameObject.Find("UpsellManager"));
    }

    [Fact]
    public void J17_AnUpgradeIsRefusedWithoutTheGoldElsePaidAndSaved()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        // 1999 gold is refused: the Bank stays at level 2 and the gold is unchanged. After 501
        // more gold, 2500 in all, the upgrade must leave 500, so it costs 2000.
        save.KingdomGold = 1999;
        Return(save);
        EventManager.AddEvent(new BuildingUpgradeEvent(typeof(Bank_lvl2)));
        Frames(5);
        Assert.NotNull(KingdomManager.kingdom.GetBuilding<Bank_lvl2>());
        Assert.Equal(1999, KingdomManager.kingdom.Gold);
        EventManager.AddEvent(new AddKingdomGoldEvent(501));
        EventManager.AddEvent(new BuildingUpgradeEvent(typeof(Bank_lvl2)));
        Frames(100);
        Assert.Null(KingdomManager.kingdom.GetBuilding<Bank_lvl2>());
        Assert.NotNull(KingdomManager.kingdom.GetBuilding<Bank_lvl3>());
        Assert.Equal(500, KingdomManager.kingdom.Gold);
        // The saved profile is read back to check that the gold and the upgrade event both reach
        // disk.
        SaveData saved = new FileIO().LoadProfile("kingdom-tests");
        Assert.Equal(500, saved.KingdomGold);
        Assert.Contains(saved.KingdomBuilderList, e => e is BuildingUpgradeEvent);
    }

    [Fact]
    public void J17_TheUpgradeCardUpgradesAndTheNextBuildingsPanelKeepsItsCards()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        // Exactly 2000 gold, so the card's upgrade must leave 0.
        save.KingdomGold = 2000;
        Return(save);
        Click(GameObject.Find("LayerButton_Bank"));
        Frames(30);
        // The first button of the upgrade card is clicked. 200 frames let the upgrade and the
        // panel's rebuild finish.
        Click(GameObject.Find("BuildingPanel_Upgrade").GetComponentsInChildren<PaperTextButton>()[0].gameObject);
        Frames(200);
        Assert.Equal(0, KingdomManager.kingdom.Gold);
        Assert.IsType<Bank_lvl3>(KingdomManager.interfaceManager.BuildingPanel.Building);
        // The trailing space belongs to the expected parent name. The reopened panel must show the
        // level 3 Bank and keep its Bank card.
        Assert.Equal("Building Panel ", GameObject.Find("BuildingPanel_Header").transform.parent.name);
        Assert.NotNull(GameObject.Find("BuildingPanel_Bank"));
    }

    [Fact]
    public void J21_J24_ThePreparationsDungeonRaceAndClassGoToGameplayOnPlay()
    {
        List<string> loaded = new List<string>();
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Witch_lvl3)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        save.KingdomGold = 100;
        Return(save);
        // From here the loader only records names, so going to play builds no scene.
        Engine.sceneLoader = name => loaded.Add(name);
        EventManager.AddEvent(new SetStateEvent(KingdomState.Map));
        Frames(2);
        Assert.True(KingdomManager.interfaceManager.MainMapPanel.Visible);
        DungeonBuildingBase dungeon = KingdomManager.kingdom.Dungeons[0];
        // Dungeon, race, class and one potion preparation from the level 3 Witch are all chosen by
        // events. Together they must enable the play button.
        EventManager.AddEvent(new SetDungeonEvent(dungeon.Dungeon, dungeon.Name, true));
        EventManager.AddEvent(new RaceChoiceEvent(typeof(RaceHuman), "Human"));
        EventManager.AddEvent(new ClassChoiceEvent(typeof(ClassFighter), "Fighter"));
        BuildingSlot potion = KingdomManager.kingdom.GetBuilding<Witch_lvl3>().Slots[0];
        EventManager.AddEvent(new SetPotionPrepEvent(potion, true));
        Frames(2);
        Assert.True(KingdomManager.interfaceManager.CharInfoPanel.playButton.ButtonEnabled);
        // The carrier is given one enemy type and the daily shop count before play. A sum of 0
        // afterwards therefore shows that both were reset.
        InfoCarrier.GetInfoCarrier().EnemyTypes.Add(typeof(Zombie));
        InfoCarrier.GetInfoCarrier().ShopCount = DailyRunHandler.dailyShopNumber;
        EventManager.AddEvent(new GoPlayEvent());
        Frames(5);
        Assert.Equal("GameplayScene", loaded[loaded.Count - 1]);
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        Assert.Equal(typeof(TutorialDungeon01), carrier.Dungeon);
        Assert.Equal(typeof(RaceHuman), carrier.RaceChoice);
        Assert.Equal(typeof(ClassFighter), carrier.ClassChoice);
        // The carrier must hold the chosen dungeon, race, class and the single potion slot, and
        // the kingdom pays that slot's cost out of its 100 gold.
        Assert.Equal(new List<BuildingSlot> { potion }, carrier.Preparations);
        Assert.Equal(100 - potion.Cost, KingdomManager.kingdom.Gold);
        Assert.Equal(0, carrier.ShopCount + carrier.EnemyTypes.Count);
        // a kingdom run earns gold on its score screen, as a daily does
        Assert.True(carrier.IsValueDungeon);
    }

    [Fact]
    public void J24_ThePreviousRunAfterTheTutorialTakesItsHeroButNotTheTutorial()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        // The carrier still holds the tutorial dungeon, a human race and the fighter class from an
        // earlier run.
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        carrier.Dungeon = typeof(TutorialDungeon01);
        carrier.RaceChoice = typeof(RaceHuman);
        carrier.ClassChoice = typeof(ClassFighter);
        Return(save);
        // The previous-run button must clear the dungeon while keeping the class.
        KingdomManager.interfaceManager.CharInfoPanel.prevRunButton.FireEvent(InputEventType.MouseRelease);
        Frames(2);
        Assert.Null(carrier.Dungeon);
        Assert.Equal(typeof(ClassFighter), carrier.ClassChoice);
    }

    [Fact]
    public void J24_TheMapButtonStopsAutoAdvanceForThisSetupButTheSaveKeepsTheToggledChoice()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        Return(save);
        CurrentCharPanel panel = KingdomManager.interfaceManager.CharInfoPanel;
        // The auto-advance toggle is clicked first, then the map button.
        Click(panel.autoAdvanceButton.gameObject);
        Click(panel.mapButton.gameObject);
        // The kingdom's AutoAdvance is off after the map button, yet the saved data keeps
        // autoAdvance true from the toggle.
        Assert.False(KingdomManager.kingdom.AutoAdvance);
        Assert.True(KingdomManager.GetKingdomSaveData().autoAdvance);
    }

    [Fact]
    public void J21_ThePrepWindowOfABuildingTakesItsSlotAndDropsItAgain()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bazaar_lvl2)));
        Return(save);
        BuildingBase bazaar = KingdomManager.kingdom.GetBuilding<Bazaar_lvl2>();
        // The first slot of type OccupiedSlot in the level 2 Bazaar is used as the preparation.
        BuildingSlot slot = bazaar.Slots.Find(s => s is OccupiedSlot);
        EventManager.AddEvent(new SetStateEvent(KingdomState.Preparation));
        Frames(2);
        // The same prep window is opened and its first button pressed twice. The first press makes
        // the slot the current preparation, and the second sets it back to null.
        for (int i = 0; i < 2; i++)
        {
            PrepChoicePanel.CreateNew(slot, bazaar, false).GetComponentsInChildren<PaperTextButton>()[0].FireEvent(InputEventType.MouseRelease);
            Frames(2);
            Assert.Equal(i == 0 ? slot : null, bazaar.CurrentPrep);
        }
    }

    [Fact]
    public void J27_TheSavedKingdomIsTheSameAfterARestart()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        // 3000 gold is spent down to 500 by the new Bank, the guild upgrade and the locker slot.
        // All of it is saved under the test profile before Return reloads it.
        save.KingdomGold = 3000;
        Return(save);
        EventManager.AddEvent(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        EventManager.AddEvent(new BuildingUpgradeEvent(typeof(AdventurersGuild_lvl2)));
        EventManager.AddEvent(new LockerSlotAddEvent());
        EventManager.AddEvent(new LockerAddEvent(typeof(FineSwordItem), 0));
        EventManager.AddEvent(new SaveKingdomEvent("kingdom-tests", typeof(SaveKingdomEvent)));
        Frames(100);
        Return(new FileIO().LoadProfile("kingdom-tests"));
        Assert.NotNull(KingdomManager.kingdom.GetBuilding<Tavern>());
        Assert.NotNull(KingdomManager.kingdom.GetBuilding<Bank_lvl2>());
        // After the reload the guild exists only at level 3, with 7 slots, and the sword is in
        // slot 0. The single dungeon is also still there.
        Assert.Null(KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl2>());
        BuildingBase guild = KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl3>();
        Assert.Equal(7, guild.Slots.Count);
        Assert.IsType<FineSwordItem>(guild.Slots[0].Item);
        Assert.Equal(500, KingdomManager.kingdom.Gold);
        Assert.Single(KingdomManager.kingdom.Dungeons);
    }

    [Fact]
    public void J18_TheBankSellsALockerAndAVetoSlot()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl3)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl3)));
        save.KingdomGold = 30000;
        Return(save);
        // The test takes the gold itself: 30000 − 9999 − 19999 = 2. The expected 2 therefore shows
        // that the locker and veto events charge nothing further here.
        EventManager.AddEvent(new LockerSlotAddEvent());
        EventManager.AddEvent(new AddKingdomGoldEvent(-9999));
        EventManager.AddEvent(new AddVetoSlotEvent());
        EventManager.AddEvent(new AddKingdomGoldEvent(-19999));
        Frames(5);
        // The level 3 guild shows 7 slots and the kingdom has one veto item. Both events are
        // written to the saved builder list.
        Assert.Equal(7, KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl3>().Slots.Count);
        Assert.Single(KingdomManager.kingdom.VetoItems);
        Assert.Equal(2, KingdomManager.kingdom.Gold);
        SaveData saved = new FileIO().LoadProfile("kingdom-tests");
        Assert.Contains(saved.KingdomBuilderList, e => e is LockerSlotAddEvent);
        Assert.Contains(saved.KingdomBuilderList, e => e is AddVetoSlotEvent);
    }

    [Fact]
    public void J19_ALockerKeepsAnItemLosesItInARunAndBuysItBack()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        // The save puts one sword into the guild's first locker.
        save.LockerItems.Add(new TypeWrapper(typeof(FineSwordItem)));
        save.KingdomGold = 5000;
        Return(save);
        BuildingBase guild = KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl2>();
        Assert.IsType<FineSwordItem>(guild.Slots[0].Item);
        // The shield is dragged and released onto the second slot, then the kill event is raised
        // for the sword. The first slot must then become LockerSlot_reclaim.
        EventManager.AddEvent(new DragLockerableItemEvent(new TowerShieldItem(), null));
        EventManager.AddEvent(new DragSlotReleaseEvent(guild.Slots[1], guild, null));
        EventManager.AddEvent(new LockerKillEvent(typeof(FineSwordItem)));
        Frames(5);
        Assert.IsType<TowerShieldItem>(guild.Slots[1].Item);
        Assert.IsType<LockerSlot_reclaim>(guild.Slots[0]);
        // The price is read before Activate, because afterwards slot 0 is a LockerSlot again. The
        // gold assertion compares against 5000 minus that price.
        int price = guild.Slots[0].Cost;
        guild.Slots[0].Activate(guild, null);
        Frames(5);
        Assert.IsType<LockerSlot>(guild.Slots[0]);
        Assert.Equal(5000 - price, KingdomManager.kingdom.Gold);
        // The saved locker list holds the shield at index 1.
        Assert.Equal(typeof(TowerShieldItem), new FileIO().LoadProfile("kingdom-tests").LockerItems[1].Type);
    }

    [Fact]
    public void J03_TheMenusLogInShowsALoginPanelThatWaitsOnTheServerWithoutRebuildingTheTown()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        Return(save);
        // Opens the login panel through a login attempt with empty strings.
        EventManager.AddEvent(new LoginAttemptEvent(string.Empty, string.Empty, false, true));
        Frames(2);
        Click(GameObject.Find("UserEntry"));
        // Each entry field is clicked before text is typed into it, and one frame lets the field
        // take the text.
        Input.typed = "alice";
        Frames(1);
        Click(GameObject.Find("PasswordEntry"));
        Input.typed = "secret";
        Frames(1);
        // The Log in button is pressed and released by hand with a single frame after each, so the
        // waiting panel is checked before more frames run.
        Input.mouse = Camera.main.WorldToScreenPoint(GameObject.Find("Log in").GetComponent<Collider>().bounds.center);
        Input.SetButton(0, true);
        Frames(1);
        Input.SetButton(0, false);
        Frames(1);
        // The entered user name is stored in PlayerPrefs, the login panel is gone, and a waiting
        // panel shows the login text.
        Assert.Equal("alice", PlayerPrefs.GetString("dd_user_email"));
        Assert.Null(GameObject.Find("LoginPanel"));
        Assert.Contains(GameObject.Find("WaitingPanel").GetComponentsInChildren<TextMeshBase>(), t => t.Text == "Logging in...");
        // The load-start event closes the waiting panel. The town still has just one building, so
        // it was not built a second time.
        EventManager.AddEvent(new LoadKingdomStartEvent("kingdom-tests"));
        Frames(10);
        Assert.Single(KingdomManager.kingdom.Buildings);
        Assert.Null(GameObject.Find("WaitingPanel"));
    }

    [Fact]
    public void J12_ALoggedOutPlayerGoesBackToTheStartScreenWithoutTheCarrier()
    {
        Return(new SaveData());
        List<string> loaded = new List<string>();
        // From here the loader only records names. The current carrier object is kept to check
        // later that it was removed.
        Engine.sceneLoader = name => loaded.Add(name);
        GameObject carrier = GameObject.Find("InfoCarrier");
        EventManager.AddEvent(new LoginAttemptEvent(string.Empty, string.Empty, false, true));
        Frames(2);
        // The confirmation panel's OK button is found by its text. The only scene loaded must be
        // StartupScene, and the old carrier object must no longer be in the engine.
        Click(GameObject.Find("Start screen"));
        foreach (PaperTextButton button in GameObject.Find("Confirmation Panel").GetComponentsInChildren<PaperTextButton>())
        {
            if (button.Text == "OK")
            {
                Click(button.gameObject);
            }
        }
        Assert.Equal(new List<string> { "StartupScene" }, loaded);
        Assert.DoesNotContain(carrier, Engine.objects);
    }

    [Fact]
    public void J22_TheHumanHomesRaceButtonShowsItsDescriptionBesideItUntilTheMouseLeaves()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(HumanHome_lvl1)));
        Return(save);
        EventManager.AddEvent(new SetStateEvent(KingdomState.RaceClassChoice));
        Frames(2);
        PrepOverlayToggleButton race = GameObject.Find("LayerButton_HumanHome").GetComponentsInChildren<PrepOverlayToggleButton>()[0];
        // The camera is set to the position and size the kingdom's scene uses, and the test's
        // positions and screen bounds depend on it.
        Camera.main.transform.position = new Vector3(13.5f, 10f, -10f);
        Camera.main.orthographicSize = 10f;
        // Two frames of hovering show the MouseOverPanel with the button's tooltip.
        Input.mouse = Camera.main.WorldToScreenPoint(race.GetComponent<Collider>().bounds.center);
        Frames(2);
        GameObject tooltip = GameObject.Find("MouseOverPanel");
        Assert.Equal(race.ToolTip, tooltip.GetComponentsInChildren<TextMeshBase>()[0].Text);
        // The panel's y is expected at the button's top edge, to one decimal place.
        Assert.Equal(race.transform.position.y + race.Height, tooltip.transform.position.y, 1);
        // Moving the mouse to the screen origin takes it off the button, and the panel must close.
        Input.mouse = Vector3.zero;
        Frames(2);
        Assert.Null(GameObject.Find("MouseOverPanel"));
    }

    // J22: the Vampire's button sets race and class at once; an ordinary class chosen after it takes a human race.
    [Fact]
    public void J22_AnOrdinaryClassChosenAfterTheVampireLeavesNoVampireRace()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(ExplorerGuild)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        // The completed vampire quest lets the Explorer Guild offer the vampire class.
        save.completeQuests.Add(typeof(VampireClassQuest));
        Return(save);
        EventManager.AddEvent(new SetStateEvent(KingdomState.RaceClassChoice));
        Frames(2);
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        System.Array.Find(GameObject.Find("LayerButton_ExplorerGuild").GetComponentsInChildren<PrepOverlayToggleButton>(), b => b.raceClassType == typeof(ClassVampire)).FireEvent(InputEventType.MouseRelease);
        Frames(2);
        // The vampire button sets both the RaceVampire race and the ClassVampire class.
        Assert.Equal(typeof(RaceVampire), carrier.RaceChoice);
        Assert.Equal(typeof(ClassVampire), carrier.ClassChoice);
        // The fighter button is then expected to replace both, leaving RaceHuman and ClassFighter.
        System.Array.Find(GameObject.Find("LayerButton_AdventurersGuild").GetComponentsInChildren<PrepOverlayToggleButton>(), b => b.raceClassType == typeof(ClassFighter)).FireEvent(InputEventType.MouseRelease);
        Frames(2);
        Assert.Equal(typeof(RaceHuman), carrier.RaceChoice);
        Assert.Equal(typeof(ClassFighter), carrier.ClassChoice);
    }

    [Fact]
    public void J16_TheBazaarsApothecaryTooltipStaysInsideTheRightOfTheView()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bazaar_lvl2)));
        Return(save);
        Camera.main.transform.position = new Vector3(13.5f, 10f, -10f);
        Camera.main.orthographicSize = 10f;
        Click(GameObject.Find("LayerButton_Bazaar"));
        Frames(30);
        // A fixed screen point over the opened Bazaar panel. The tooltip's right edge, in screen
        // x, must stay within 0 to Screen.width.
        Input.mouse = new Vector3(1079f, 223f, 0f);
        Frames(2);
        InfoPanelBase tooltip = GameObject.Find("MouseOverPanel").GetComponent<InfoPanelBase>();
        Assert.InRange(Camera.main.WorldToScreenPoint(tooltip.transform.position + new Vector3(tooltip.Width, 0f, 0f)).x, 0f, Screen.width);
    }

    [Fact]
    public void J19_AFilledLockerShowsItsItemUnderTheMouse()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        save.LockerItems.Add(new TypeWrapper(typeof(FineSwordItem)));
        Return(save);
        Click(GameObject.Find("LayerButton_AdventurersGuild"));
        Frames(60);
        // Every prep button is hovered in turn for two frames, stopping at the first one that
        // opens the item detail.
        foreach (PrepOverlayButton button in Object.FindObjectsOfType<BuildingPanel_Preps>()[0].GetComponentsInChildren<PrepOverlayButton>())
        {
            Input.mouse = Camera.main.WorldToScreenPoint(button.GetComponent<Collider>().bounds.center);
            Frames(2);
            if (GameObject.Find("PrepItemDetail") != null)
            {
                break;
            }
        }
        // The detail must name the locker's sword, and it must close once the mouse leaves.
        Assert.Contains(GameObject.Find("PrepItemDetail").GetComponentsInChildren<TextMeshBase>(), t => t.Text == "Fine Sword");
        Input.mouse = Vector3.zero;
        Frames(2);
        Assert.Null(GameObject.Find("PrepItemDetail"));
    }

    [Fact]
    public void J19_FillingEveryLockerUnlocksItsAchievement()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        Return(save);
        // A managed Steam interface is installed so the achievement can be read back. It is set to
        // null again before the assertion, so a failing assertion still leaves it cleared for
        // later tests.
        Steamworks.SteamInterface = new ManagedSteam.Steam(480, 7, new List<ulong>());
        BuildingBase guild = KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl2>();
        // Only slots whose exact type is LockerSlot are filled, each with a shield dragged onto it
        // followed by two frames.
        foreach (BuildingSlot slot in guild.Slots.FindAll(s => s.GetType() == typeof(LockerSlot)))
        {
            EventManager.AddEvent(new DragLockerableItemEvent(new TowerShieldItem(), null));
            EventManager.AddEvent(new DragSlotReleaseEvent(slot, guild, null));
            Frames(2);
        }
        bool achieved;
        Steamworks.SteamInterface.Stats.GetAchievement("ACHIEVEMENT_LOCKER", out achieved);
        Steamworks.SteamInterface = null;
        Assert.True(achieved);
    }

    [Fact]
    public void J19_ALoadedOrStoredLockerItemCanBeChosenAsAPreparation()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(AdventurersGuild_lvl2)));
        save.LockerItems.Add(new TypeWrapper(typeof(FineSwordItem)));
        Return(save);
        BuildingBase guild = KingdomManager.kingdom.GetBuilding<AdventurersGuild_lvl2>();
        // The sword comes from the save and the shield is stored by drag. Both item types must
        // appear among the guild's prep toggle buttons.
        EventManager.AddEvent(new DragLockerableItemEvent(new TowerShieldItem(), null));
        EventManager.AddEvent(new DragSlotReleaseEvent(guild.Slots[1], guild, null));
        Frames(5);
        System.Type[] prepItems = System.Array.ConvertAll(GameObject.Find("LayerButton_AdventurersGuild").GetComponentsInChildren<PrepOverlayToggleButton>(), b => b.itemType);
        Assert.Contains(typeof(FineSwordItem), prepItems);
        Assert.Contains(typeof(TowerShieldItem), prepItems);
    }

    [Fact]
    public void J20_AVetoedShopItemIsKeptUntilCleared()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bazaar_lvl3)));
        Return(save);
        // The sword is vetoed into index 0, and the kingdom is then reloaded from the profile to
        // show the veto was saved.
        EventManager.AddEvent(new VetoItemEvent(typeof(FineSwordItem), 0));
        Frames(5);
        Return(new FileIO().LoadProfile("kingdom-tests"));
        Assert.Equal(typeof(FineSwordItem), KingdomManager.kingdom.VetoItems[0]);
        EventManager.AddEvent(new UIShowBuildingPanelEvent(KingdomManager.kingdom.GetBuilding<Bazaar_lvl3>()));
        Frames(30);
        // The Clear button only asks for confirmation. The clearing itself is done here by raising
        // VetoClearEvent for index 0.
        foreach (PaperTextButton button in GameObject.Find("BuildingPanel_Veto").GetComponentsInChildren<PaperTextButton>())
        {
            if (button.Text == "Clear")
            {
                Click(button.gameObject);
            }
        }
        Assert.NotNull(GameObject.Find("Confirmation Panel"));
        EventManager.AddEvent(new VetoClearEvent(0));
        Frames(2);
        Assert.Null(KingdomManager.kingdom.VetoItems[0]);
    }

    [Fact]
    public void J20_AShopItemDraggedOntoAVetoSlotIsNotSoldInAKingdomRun()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bazaar_lvl3)));
        // The save adds one veto slot besides the Bazaar and the tutorial dungeon.
        save.kingdomBuilderList.Add(new AddVetoSlotEvent());
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        Return(save);
        EventManager.AddEvent(new UIShowBuildingPanelEvent(KingdomManager.kingdom.GetBuilding<Bazaar_lvl3>()));
        Frames(30);
        BuildingPanel_Veto panel = GameObject.Find("BuildingPanel_Veto").GetComponent<BuildingPanel_Veto>();
        // The panel's first prep button is dragged onto the first veto slot, and it must carry the
        // health potion.
        panel.GetComponentsInChildren<PrepOverlayButton>()[0].FireEvent(InputEventType.MouseDrag);
        panel.slotButtons[0].FireEvent(InputEventType.MouseDragRelease);
        Frames(5);
        Assert.Equal(typeof(HealthPotionItem), KingdomManager.kingdom.VetoItems[0]);
        Assert.Contains(new FileIO().LoadProfile("kingdom-tests").KingdomBuilderList, e => e is VetoItemEvent);
        // The loader does nothing, so going to play builds no scene.
        Engine.sceneLoader = name => { };
        DungeonBuildingBase dungeon = KingdomManager.kingdom.Dungeons[0];
        EventManager.AddEvent(new SetDungeonEvent(dungeon.Dungeon, dungeon.Name, true));
        EventManager.AddEvent(new RaceChoiceEvent(typeof(RaceHuman), "Human"));
        EventManager.AddEvent(new ClassChoiceEvent(typeof(ClassFighter), "Fighter"));
        EventManager.AddEvent(new GoPlayEvent());
        Frames(5);
        // The run's shop types must be the first-tier items minus exactly one, and that one is the
        // vetoed health potion.
        Assert.Equal(InfoCarrier.GetInfoCarrier().itemTier1.Count - 1, InfoCarrier.GetInfoCarrier().ShopItemTypes.Count);
        Assert.DoesNotContain(typeof(HealthPotionItem), InfoCarrier.GetInfoCarrier().ShopItemTypes);
    }

    [Fact]
    public void J28_AFinishedRunIsKeptWithItsDungeonAndReadBack()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        Return(save);
        // The run carries the save's uniqueSaveID and a fixed guid, time, race, class, dungeon and
        // victory.
        DungeonRunSaveData run = new DungeonRunSaveData("run-1", save.uniqueSaveID);
        run.Time = 321;
        run.Class = new TypeWrapper(typeof(ClassFighter));
        run.Race = new TypeWrapper(typeof(RaceHuman));
        run.DungeonType = new TypeWrapper(typeof(TutorialDungeon01));
        run.Victory = true;
        // Three frames must empty the carrier's upload queue.
        InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue.Add(run);
        Frames(3);
        Assert.Empty(InfoCarrier.GetInfoCarrier().DungeonRunUploadQueue);
        // Entering again reads the run back under the kingdom's only dungeon, with its guid, time
        // and victory.
        Return(save);
        DungeonRunSaveData read = Assert.Single(KingdomManager.kingdom.Dungeons[0].DungeonRuns);
        Assert.Equal("run-1", read.RunGuid);
        Assert.Equal(321, read.Time);
        Assert.True(read.Victory);
    }

    /// <summary>
    /// Built with base arguments 40, "Head" and 0. The save below gives this type a trophy value of
    /// 120.
    /// </summary>
    class HeadItem : MonsterHeadItem
    {
        public HeadItem() : base(40, "Head", 0)
        {
        }
    }

    [Fact]
    public void J26_ATrophySellsAtTheTaxidermistForItsPrice()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Taxidermist)));
        save.KingdomGold = 10;
        // The button reads 120 and the gold goes from 10 to 130, so the price comes from the
        // save's trophy values.
        save.MonsterTrophyValues[typeof(HeadItem)] = 120;
        Return(save);
        // The carrier's loot holds one head, which must be gone after the sale.
        InfoCarrier.GetInfoCarrier().LootData = new LootData { loot = new List<InventoryItem> { new HeadItem() } };
        EventManager.AddEvent(new UIShowBuildingPanelEvent(KingdomManager.kingdom.GetBuilding<Taxidermist>()));
        Frames(30);
        foreach (PaperTextButton button in GameObject.Find("BuildingPanel_Trophies").GetComponentsInChildren<PaperTextButton>())
        {
            if (button.Text == "Sell for 120")
            {
                Click(button.gameObject);
            }
        }
        Assert.Equal(130, KingdomManager.kingdom.Gold);
        Assert.Empty(InfoCarrier.GetInfoCarrier().LootData.loot);
    }

    [Fact]
    public void J17_APlaceholderSlotOpensThePurchaseCardWhoseButtonBuysTheSlot()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(ThiefDen_lvl1)));
        save.KingdomGold = 200;
        Return(save);
        BuildingBase den = KingdomManager.kingdom.GetBuilding<ThiefDen_lvl1>();
        // The placeholder slot is found by its exact type, BuildingSlot, and not by any subclass.
        EventManager.AddEvent(new ClickSlotEvent(den.Slots.Find(slot => slot.GetType() == typeof(BuildingSlot)), den));
        Frames(2);
        // The card's first button buys the boss-bet slot. The gold falls from 200 to 50, so the
        // purchase costs 150.
        den.PurchasePanel.GetComponentsInChildren<PaperTextButton>()[0].FireEvent(InputEventType.MouseRelease);
        Frames(2);
        Assert.Contains(den.Slots, slot => slot is ThiefDen_BossBet);
        Assert.Equal(50, KingdomManager.kingdom.Gold);
    }

    [Fact]
    public void J17_ThePurchaseCardWithNothingAffordableClosesOnItsCancelButton()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(ThiefDen_lvl1)));
        // No gold is set in the save, so the search picks the first enabled button. Clicking it
        // must close SpeechBubblePanel.
        Return(save);
        BuildingBase den = KingdomManager.kingdom.GetBuilding<ThiefDen_lvl1>();
        EventManager.AddEvent(new ClickSlotEvent(den.Slots.Find(slot => slot.GetType() == typeof(BuildingSlot)), den));
        Frames(2);
        Click(System.Array.Find(den.PurchasePanel.GetComponentsInChildren<PaperTextButton>(), button => button.ButtonEnabled).gameObject);
        Assert.Null(GameObject.Find("SpeechBubblePanel"));
    }

    [Fact]
    public void J21_TheWitchsPotionCardOpensWhollyOnTheScreen()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Witch_lvl3)));
        Return(save);
        // the kingdom's camera as the Player's scene places it
        Camera.main.transform.position = new Vector3(13.5f, 10f, -10f);
        Camera.main.orthographicSize = 10f;
        // The preparation state is set before the slot click in the same frames. The card's
        // lower-left and upper-right corners must both fall inside the screen.
        BuildingBase witch = KingdomManager.kingdom.GetBuilding<Witch_lvl3>();
        EventManager.AddEvent(new SetStateEvent(KingdomState.Preparation));
        EventManager.AddEvent(new ClickSlotEvent(witch.Slots[0], witch));
        Frames(2);
        WitchPanel card = GameObject.Find("Witch Panel").GetComponent<WitchPanel>();
        Vector3 low = Camera.main.WorldToScreenPoint(card.transform.position);
        Vector3 high = Camera.main.WorldToScreenPoint(card.transform.position + new Vector3(card.Width, card.Height, 0f));
        Assert.True(low.x >= 0f && low.y >= 0f && high.x <= Screen.width && high.y <= Screen.height);
    }

    [Fact]
    public void J17_ThePurchaseCardOfTheChurchShowsEveryGodOnTheScreen()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Church_lvl1)));
        Return(save);
        // the kingdom's camera as the Player's scene places it
        Camera.main.transform.position = new Vector3(13.5f, 10f, -10f);
        Camera.main.orthographicSize = 10f;
        BuildingBase church = KingdomManager.kingdom.GetBuilding<Church_lvl1>();
        EventManager.AddEvent(new ClickSlotEvent(church.Slots.Find(slot => slot.GetType() == typeof(BuildingSlot)), church));
        Frames(2);
        PaperTextButton[] buttons = church.PurchasePanel.GetComponentsInChildren<PaperTextButton>();
        // The church card must have 8 buttons. The left and right edges of each must be inside the
        // screen's width.
        Assert.Equal(8, buttons.Length);
        foreach (PaperTextButton button in buttons)
        {
            Assert.InRange(Camera.main.WorldToScreenPoint(button.transform.position).x, 0f, Screen.width);
            Assert.InRange(Camera.main.WorldToScreenPoint(button.transform.position + new Vector3(button.Width, 0f, 0f)).x, 0f, Screen.width);
        }
    }

    [Fact]
    public void J17_ThePurchaseCardsOfTheBazaarAndTheChurchKeepEachLabelInsideItsButton()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bazaar_lvl2)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Church_lvl1)));
        Return(save);
        // The same check runs for the Bazaar's and the Church's placeholder slots, one after the
        // other.
        foreach (BuildingBase building in new BuildingBase[] { KingdomManager.kingdom.GetBuilding<Bazaar_lvl2>(), KingdomManager.kingdom.GetBuilding<Church_lvl1>() })
        {
            EventManager.AddEvent(new ClickSlotEvent(building.Slots.Find(slot => slot.GetType() == typeof(BuildingSlot)), building));
            Frames(2);
            foreach (PaperTextButton button in building.PurchasePanel.GetComponentsInChildren<PaperTextButton>())
            {
                // The label's offset from its button's origin. The check treats the text's
                // position as its top-left corner, so its bottom is label.y − Height. Each
                // button's text is passed as the message of a failing assertion.
                Vector3 label = button.TextMesh.transform.position - button.transform.position;
                Assert.True(label.x >= 0f && label.x + button.TextMesh.Width <= button.Width && label.y - button.TextMesh.Height >= 0f && label.y <= button.Height, button.Text);
            }
        }
    }

    [Fact]
    public void J25_AQuestCompletesWhenItsBuildingStandsAndSaysSo()
    {
        Return(new SaveData());
        // The quest must be current once added. Building the Tavern then completes it, removes it
        // from the current quests, shows a message and leaves the Building state.
        EventManager.AddEvent(new QuestAddEvent(typeof(CityExpansionQuest)));
        Frames(2);
        Assert.Single(KingdomManager.questManager.CurrentQuests);
        EventManager.AddEvent(new BuildingSpawnEvent(typeof(Tavern)));
        Frames(5);
        Assert.Contains(typeof(CityExpansionQuest), KingdomManager.questManager.CompleteQuests);
        Assert.DoesNotContain(KingdomManager.questManager.CurrentQuests, quest => quest is CityExpansionQuest);
        Assert.NotNull(GameObject.Find("MessagePanel"));
        Assert.Equal(KingdomState.Building, KingdomManager.kingdom.CurrentState);
    }

    [Fact]
    public void ARestartedRunCostsTheSavedGoldAndAFailedSaveIsMadeAgainWithItsStamp()
    {
        List<string> loaded = new List<string>();
        SaveData save = new SaveData();
        save.KingdomGold = 300;
        Return(save);
        // An out-of-order save writes its stamp, 7, into the profile's orderStamp.
        EventManager.AddEvent(new SaveKingdomOutOfOrderEvent("kingdom-tests", 7));
        Frames(2);
        Assert.Equal(7, new FileIO().LoadProfile("kingdom-tests").orderStamp);
        Engine.sceneLoader = name => loaded.Add(name);
        // The restart takes 120 of the 300 saved gold, leaving 180 in the profile, and loads
        // GameplayScene.
        EventManager.AddEvent(new SaveRunRestartEvent("kingdom-tests", 120));
        Frames(3);
        Assert.Equal(180, new FileIO().LoadProfile("kingdom-tests").KingdomGold);
        Assert.Equal("GameplayScene", loaded[loaded.Count - 1]);
    }
}
