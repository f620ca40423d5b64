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
}
