using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The classes a town offers after its upgrades, and the run's own enemy lists (J54, J55), in the scenes as the Player builds them.
public class ClassesTests
{
    /// <summary>
    /// Every object first loses keepOnLoad, so the load below drops what earlier tests kept alive.
    /// The null sceneLoader keeps another test's scene builder from running.
    /// </summary>
    public ClassesTests()
    {
        foreach (GameObject go in Engine.objects.ToArray())
        {
            go.keepOnLoad = false;
        }
        Engine.sceneLoader = null;
        Engine.LoadNow("");
    }

    static void Frames(int _n)
    {
        for (int i = 0; i < _n; i++)
        {
            Engine.Frame();
            Input.EndFrame();
        }
    }

    [Fact]
    public void UpgradingTheWizardsTowerAndThiefDenOffersTheBloodMageTransmuterAndAssassin()
    {
        // Kept across loads, so the save it carries is still there when KingdomScene loads below.
        UnityEngine.Object.DontDestroyOnLoad(new GameObject("InfoCarrier").AddComponent<InfoCarrier>().gameObject);
        SaveData save = new SaveData();
        save.profileName = "classes-tests";
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(WizardsTower_lvl1)));
        save.kingdomBuilderList.Add(new BuildingSpawnEvent(typeof(ThiefDen_lvl1)));
        save.KingdomGold = 3000;
        InfoCarrier.GetInfoCarrier().SaveData = save;
        InfoCarrier.GetInfoCarrier().ReturnedFromDungeon = true;
        // Builds the kingdom scene from the objects the scene needs, a camera and the
        // KingdomManager.
        Engine.sceneLoader = name =>
        {
            new GameObject("Main Camera").AddComponent<Camera>();
            new GameObject("KingdomManager").AddComponent<KingdomManager>();
        };
        Engine.LoadNow("KingdomScene");
        Frames(130);
        // Both buildings must exist at level 1 and offer no class before the upgrade events are
        // raised.
        Assert.Empty(KingdomManager.kingdom.GetBuilding<WizardsTower_lvl1>().ClassTypes);
        EventManager.AddEvent(new BuildingUpgradeEvent(typeof(WizardsTower_lvl1)));
        EventManager.AddEvent(new BuildingUpgradeEvent(typeof(ThiefDen_lvl1)));
        Frames(100);
        Assert.Equal(new List<Type> { typeof(ClassBloodMage), typeof(ClassTransmuter) }, KingdomManager.kingdom.GetBuilding<WizardsTower_lvl3>().ClassTypes);
        Assert.Equal(new List<Type> { typeof(ClassAssassin) }, KingdomManager.kingdom.GetBuilding<ThiefDen_lvl3>().ClassTypes);
        new FileIO().DeleteProfile("classes-tests");
    }

    [Fact]
    public void ADungeonDrawsItsEnemiesAndBossFromTheCarriersListsWhenSet()
    {
        InfoCarrier carrier = PrepsTests.Carrier();
        carrier.EnemyTypes = new List<Type> { typeof(MeatMan) };
        carrier.BossTypes = new List<Type> { typeof(SerpentBoss) };
        new GameObject("GameManager").AddComponent<GameManager>();
        // One frame builds the dungeon from the carrier's lists.
        Engine.Frame();
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        List<EnemyBase> enemies = new List<EnemyBase>();
        // Scans every cell, since enemies are only reachable through the grid.
        for (int i = 0; i < grid.xBlocks; i++)
            for (int j = 0; j < grid.yBlocks; j++)
                if (grid.GetEnemy(i, j) != null)
                    enemies.Add(grid.GetEnemy(i, j));
        // Exactly one boss; every other enemy must be of the one listed enemy type.
        Assert.Single(enemies, e => e.IsBoss);
        Assert.All(enemies, e => Assert.IsType(e.IsBoss ? typeof(SerpentBoss) : typeof(MeatMan), e));
    }
}
