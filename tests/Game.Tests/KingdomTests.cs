using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The kingdom scene as the Player builds it: a camera, the InfoCarrier kept from startup, the root manager.
public class KingdomTests
{
    static void Enter(SaveData _save)
    {
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager>();
        };
        if (GameObject.Find("InfoCarrier") == null)
        {
            new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        }
        InfoCarrier.GetInfoCarrier().SaveData = _save;
        Engine.LoadNow("KingdomScene");
        for (int i = 0; i < 30; i++)
        {
            Engine.Frame();
        }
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
}
