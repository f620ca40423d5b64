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
        GameManager.player = new PlayerObject(new ClassFighter(), new RaceHuman(false));
        GameManager.interfaceManager = new GameObject("InterfaceManager").AddComponent<InterfaceManager>();
        EventManager.AddHandler(new SystemHandler());
        EventManager.AddHandler(new GameHandler());
        EventManager.AddHandler(new CodexHandler());
        EventManager.AddHandler(new PlayerDeathHandler());
        EventManager.AddHandler(new ScoreHandler(new ScoreData()));
    }

    static T Find<T>() where T : Component
    {
        GameObject go = Engine.objects.FindLast(o => o.GetComponent<T>() != null);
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
}
