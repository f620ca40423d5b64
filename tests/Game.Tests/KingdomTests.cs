using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The kingdom scene as the Player builds it: a camera, the InfoCarrier kept from startup, the root manager.
public class KingdomTests
{
    public KingdomTests()
    {
        if (GameObject.Find("InfoCarrier") == null)
        {
            new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        }
    }

    static void Enter(SaveData _save)
    {
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager>();
        };
        InfoCarrier.GetInfoCarrier().SaveData = _save;
        Engine.LoadNow("KingdomScene");
        Frames(30);
    }

    // A kingdom entered on coming back from a run: no intro toast holds the buildings' setup back.
    static void Return(SaveData _save)
    {
        _save.profileName = "kingdom-tests";
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = true;
        Enter(_save);
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = false;
        Frames(100);
    }

    static void Frames(int _n)
    {
        for (int i = 0; i < _n; i++)
        {
            Engine.Frame();
            Input.EndFrame();
        }
    }

    static void Click(GameObject _target)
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
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.kingdomBuilderList.Add(new DungeonBuildingSpawnEvent(typeof(TutorialDungeon01_Building)));
        save.KingdomGold = 250;
        Enter(save);
        Assert.Equal(250, KingdomManager.kingdom.Gold);
        Assert.NotNull(GameObject.Find("LayerButton_Tavern"));
        Assert.Single(KingdomManager.kingdom.Dungeons);
        Assert.NotNull(GameObject.Find("CurrentCharPanel"));
    }

    [Fact]
    public void J14_TheDemoShowsItsFixedTownWith100GoldAndSavesNothing()
    {
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager_demo>();
        };
        Engine.LoadNow("KingdomScene");
        Frames(30);
        Assert.True(InfoCarrier.GetInfoCarrier().DemoMode);
        Assert.Equal(100, KingdomManager.kingdom.Gold);
        Assert.Equal(10, KingdomManager.kingdom.Buildings.Count);
        Assert.Equal(9, KingdomManager.kingdom.Dungeons.Count);
        Assert.Equal(9, InfoCarrier.GetInfoCarrier().GodTypes.Count);
        Assert.Null(EventManager.GetHandlerByType(typeof(SaveLoadHandler)));
        Assert.Empty(KingdomManager_demo.GetKingdomSaveData().KingdomBuilderList);
    }

    [Fact]
    public void J15_TheIntroToastOfANewKingdomGoesPageByPageOnClickThenOpensTheTutorial()
    {
        Enter(new SaveData());
        Assert.True(KingdomManager.toastManager.ShowingToasts);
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
    public void J16_ClickingABuildingOpensItsPanelAndTheMapToggles()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = true;
        Enter(save);
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = false;
        Frames(150);
        Click(GameObject.Find("LayerButton_Bank"));
        Assert.IsType<Bank_lvl2>(KingdomManager.interfaceManager.BuildingPanel.Building);
        Assert.NotNull(GameObject.Find("BuildingPanel_Header"));
        EventManager.AddEvent(new UIShowMapEvent());
        Frames(2);
        Assert.False(KingdomManager.interfaceManager.KingdomPanel.Visible);
        Assert.True(KingdomManager.interfaceManager.MainMapPanel.Visible);
    }

    [Fact]
    public void J29_TheDemosUpsellPromptsTellMeMoreLoadsTheUpsellScene()
    {
        List<string> loaded = new List<string>();
        Engine.sceneLoader = name =>
        {
            loaded.Add(name);
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject(name == "UpsellScene" ? "UpsellManager" : "KingdomManager").AddComponent(name == "UpsellScene" ? typeof(UpsellManager) : typeof(KingdomManager_demo));
        };
        Engine.LoadNow("KingdomScene");
        Frames(30);
        EventManager.AddEvent(new ConfirmUpsellEvent());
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
        Assert.Equal("UpsellScene", loaded[loaded.Count - 1]);
        Assert.NotNull(GameObject.Find("UpsellManager"));
    }

    [Fact]
    public void J17_AnUpgradeIsRefusedWithoutTheGoldElsePaidAndSaved()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Bank_lvl2)));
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
        SaveData saved = new FileIO().LoadKingdom("kingdom-tests");
        Assert.Equal(500, saved.KingdomGold);
        Assert.Contains(saved.KingdomBuilderList, e => e is BuildingUpgradeEvent);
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
        Engine.sceneLoader = name => loaded.Add(name);
        EventManager.AddEvent(new SetStateEvent(KingdomState.Map));
        Frames(2);
        Assert.True(KingdomManager.interfaceManager.MainMapPanel.Visible);
        DungeonBuildingBase dungeon = KingdomManager.kingdom.Dungeons[0];
        EventManager.AddEvent(new SetDungeonEvent(dungeon.Dungeon, dungeon.Name, true));
        EventManager.AddEvent(new RaceChoiceEvent(typeof(RaceHuman), "Human"));
        EventManager.AddEvent(new ClassChoiceEvent(typeof(ClassFighter), "Fighter"));
        BuildingSlot potion = KingdomManager.kingdom.GetBuilding<Witch_lvl3>().Slots[0];
        EventManager.AddEvent(new SetPotionPrepEvent(potion, true));
        EventManager.AddEvent(new GoPlayEvent());
        Frames(5);
        Assert.Equal("GameplayScene", loaded[loaded.Count - 1]);
        InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
        Assert.Equal(typeof(TutorialDungeon01), carrier.Dungeon);
        Assert.Equal(typeof(RaceHuman), carrier.RaceChoice);
        Assert.Equal(typeof(ClassFighter), carrier.ClassChoice);
        Assert.Equal(new List<BuildingSlot> { potion }, carrier.Preparations);
        Assert.Equal(100 - potion.Cost, KingdomManager.kingdom.Gold);
    }

    [Fact]
    public void J27_TheSavedKingdomIsTheSameAfterARestart()
    {
        SaveData save = new SaveData();
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(Tavern)));
        save.KingdomGold = 300;
        Return(save);
        EventManager.AddEvent(new BuildingSpawnEvent(typeof(Bank_lvl2)));
        EventManager.AddEvent(new LockerAddEvent(typeof(FineSwordItem), 0));
        EventManager.AddEvent(new SaveKingdomEvent("kingdom-tests", typeof(SaveKingdomEvent)));
        Frames(100);
        Return(new FileIO().LoadKingdom("kingdom-tests"));
        Assert.NotNull(KingdomManager.kingdom.GetBuilding<Tavern>());
        Assert.NotNull(KingdomManager.kingdom.GetBuilding<Bank_lvl2>());
        Assert.Equal(300, KingdomManager.kingdom.Gold);
    }
}
