using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DungeonTests
{
    // GameplayScene as the Player builds it, entered the way the kingdom does.
    public DungeonTests()
    {
        Engine.LoadNow("");
        GameObject cam = new GameObject("Main Camera");
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.AddComponent<Camera>();
        cam.AddComponent<MainCameraAttach>();
        InfoCarrier carrier = new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        carrier.Dungeon = typeof(StartingDungeon01);
        carrier.ClassChoice = typeof(ClassFighter);
        carrier.RaceChoice = typeof(RaceHuman);
        new GameObject("GameManager").AddComponent<GameManager>();
        Engine.Frame();
    }

    static List<T> All<T>(Func<GridLevel, int, int, T> _at)
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        List<T> found = new List<T>();
        for (int i = 0; i < grid.xBlocks; i++)
            for (int j = 0; j < grid.yBlocks; j++)
                if (_at(grid, i, j) != null)
                    found.Add(_at(grid, i, j));
        return found;
    }

    // J35: the scene builds the level, the player stands on revealed floor, the spawn handlers placed enemies, boss and pickups.
    [Fact]
    public void EnteringTheDungeonBuildsTheLevelWithPlayerEnemiesAndPickups()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        PlayerObject player = GameManager.player;
        Assert.True(grid.IsPassable(player.GridPosX, player.GridPosY) && grid.IsRevealed(player.GridPosX, player.GridPosY));
        List<EnemyBase> enemies = All((g, x, y) => g.GetEnemy(x, y));
        Assert.Contains(enemies, e => e.IsBoss && e.Level == 10);
        Assert.Contains(All((g, x, y) => g.GetPickupList(x, y).Find(p => p is PickupInteraction)), p => ((PickupInteraction)p).item is HealthPotionItem);
        Assert.NotEmpty(All((g, x, y) => g.GetPickupList(x, y).Find(p => p is GoldPickup)));
        Assert.NotEmpty(All((g, x, y) => g.GetPickupList(x, y).Find(p => p is ShopInteraction)));
        Assert.NotNull(GameObject.Find("InterfaceManager"));
    }
}
