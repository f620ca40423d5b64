using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DungeonTests
{
    // GameplayScene as the Player builds it, entered the way the kingdom does.
    public DungeonTests()
    {
        Enter(typeof(StartingDungeon01));
    }

    internal static void Enter(Type _dungeon, params Type[] _gods)
    {
        Engine.LoadNow("");
        // the mouse an earlier test left over the grid would show the panel of an enemy placed under it
        Input.mouse = Vector3.zero;
        GameObject cam = new GameObject("Main Camera");
        cam.transform.position = new Vector3(14f, 10f, -10f);
        cam.AddComponent<Camera>().orthographicSize = 10f;
        cam.AddComponent<MainCameraAttach>();
        InfoCarrier carrier = new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        carrier.Dungeon = _dungeon;
        carrier.ClassChoice = typeof(ClassFighter);
        carrier.RaceChoice = typeof(RaceHuman);
        carrier.GoldAllowance = 30;
        carrier.GodTypes = new List<Type>(_gods);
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

    // J35: the scene builds the level, the player stands on revealed floor with the run's gold allowance, the spawn handlers placed enemies, boss and pickups.
    [Fact]
    public void EnteringTheDungeonBuildsTheLevelWithPlayerEnemiesAndPickups()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        PlayerObject player = GameManager.player;
        Assert.True(grid.IsPassable(player.GridPosX, player.GridPosY) && grid.IsRevealed(player.GridPosX, player.GridPosY));
        Assert.Equal(30, player.Gold);
        List<EnemyBase> enemies = All((g, x, y) => g.GetEnemy(x, y));
        Assert.Contains(enemies, e => e.IsBoss && e.Level == 10);
        Assert.Contains(All((g, x, y) => g.GetPickupList(x, y).Find(p => p is PickupInteraction)), p => ((PickupInteraction)p).item is HealthPotionItem);
        Assert.NotEmpty(All((g, x, y) => g.GetPickupList(x, y).Find(p => p is GoldPickup)));
        Assert.NotEmpty(All((g, x, y) => g.GetPickupList(x, y).Find(p => p is ShopInteraction)));
        Assert.NotNull(GameObject.Find("InterfaceManager"));
    }

    // J32: the day's seed lays out the daily's level, whatever the player's engine drew before.
    [Fact]
    public void J32_TwoPlayersOfOneDayGetTheSameLevel()
    {
        string Layout()
        {
            Recipe.SetSeed(20261214);
            Recipe.Set(Recipes.ALL_PLACEMENTS_SEEDED, Recipes.SEEDED_DAILY_CHOICES);
            UnityEngine.Random.Range(0, 100);
            Enter(typeof(StartingDungeon01));
            return GameManager.player.GridPosX + "," + GameManager.player.GridPosY + string.Concat(All((g, x, y) => g.IsPassable(x, y) ? null : x + "," + y + ";"));
        }
        string first = Layout();
        Assert.Equal(first, Layout());
        Recipe.Set();
    }

    // J82: each level below the boss has as many enemies as it stands below the boss, so the level-1 kills fill the first experience bar.
    [Fact]
    public void EachLevelBelowTheBossHasEnoughEnemiesToFillItsExperienceBar()
    {
        List<EnemyBase> enemies = All((g, x, y) => g.GetEnemy(x, y));
        for (int level = 1; level < 10; level++)
            Assert.Equal(10 - level, enemies.FindAll(e => e.Level == level && !e.IsBoss).Count);
        Assert.True(enemies.FindAll(e => e.Level == 1).Count >= GameManager.player.ExperienceMax);
    }

    // J58: the altars, the chest and the signpost take their blocks before the enemies' are picked, so no enemy stands on one.
    [Fact]
    public void NoEnemyStandsOnAnAltarTheChestOrTheSignpost()
    {
        for (int run = 0; run < 10; run++)
        {
            Enter(typeof(StartingDungeon01), DailyRunHandler.dailyGodTypes);
            Assert.Empty(All((g, x, y) => g.GetPickupList(x, y).Exists(p => p is AltarInteraction || p is ChestInteraction || p is SignpostInteraction) ? g.GetEnemy(x, y) : null));
        }
    }

    // J82: the boss's death wins the run and leaves the way out where it fell.
    [Fact]
    public void KillingTheBossWinsAndLeavesTheExit()
    {
        EventRecorder recorder = new EventRecorder(typeof(PlayerVictoryEvent));
        EventManager.AddHandler(recorder);
        EnemyBase boss = All((g, x, y) => g.GetEnemy(x, y)).Find(e => e.IsBoss);
        boss.TakeDamage(boss.Health);
        Frame();
        Frame();
        Assert.Single(recorder.seen);
        Assert.Contains(GameManager.gridManager.CurrentGrid.GetPickupList(boss.GridPosX, boss.GridPosY), p => p is DungeonExitInteraction);
    }

    // J35: each dungeon on the map leads to a main dungeon of its own, whose level holds the kinds its name implies.
    [Fact]
    public void EachMapDungeonLeadsToItsOwnMainDungeon()
    {
        foreach (Type building in DailyRunHandler.dailyDungeonsTypes)
        {
            DungeonBuilderBase dungeon = ((DungeonBuildingBase)Activator.CreateInstance(building)).Dungeon;
            Assert.True(dungeon.IsRoot);
            Assert.Equal(building.Name.Replace("_Building", ""), dungeon.GetType().Name);
        }
        Enter(typeof(SlimePitDungeon));
        Assert.All(All((g, x, y) => g.GetEnemy(x, y)), e => Assert.True(e.IsBoss || e is GooBlob));
    }

    static void Frame()
    {
        Engine.Frame();
        Input.EndFrame();
    }

    static void Click(int _x, int _y)
    {
        Input.mouse = Camera.main.WorldToScreenPoint(new Vector3(_x + 0.5f, _y + 0.5f, 0f));
        Frame();
        Input.SetButton(0, true);
        Frame();
        Input.SetButton(0, false);
        Frame();
        Frame();
    }

    static void Key(KeyCode _key)
    {
        Input.SetKey(_key, true);
        Frame();
        Input.SetKey(_key, false);
        Frame();
        Frame();
    }

    // J36: a click on a floor tile walks there; an arrow key steps; a wall is not walked into.
    [Fact]
    public void ClicksAndArrowsMoveThePlayerButNotIntoAWall()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        PlayerObject player = GameManager.player;
        int x = player.GridPosX, y = player.GridPosY;
        grid.SetEnemy(x + 1, y, null);
        Click(x + 1, y);
        Assert.Equal((x + 1, y), (player.GridPosX, player.GridPosY));
        Key(KeyCode.LeftArrow);
        Assert.Equal((x, y), (player.GridPosX, player.GridPosY));
        grid.terrain[x, y + 1].Flags = GridFlags.Destructible;
        Key(KeyCode.UpArrow);
        Assert.Equal((x, y), (player.GridPosX, player.GridPosY));
    }

    // J39: a step reveals the tiles around it; each revealed tile regenerates the player and wounded enemies, and an enemy's indicator goes when its tile is revealed.
    [Fact]
    public void MovingRevealsTilesRegeneratesAndRemovesIndicators()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        PlayerObject player = GameManager.player;
        EnemyBase enemy = All((g, i, j) => g.GetEnemy(i, j)).Find(e => e.GridPosX > 0 && !grid.IsRevealed(e.GridPosX, e.GridPosY));
        int x = enemy.GridPosX - 1, y = enemy.GridPosY;
        Func<int> indicators = () => Engine.objects.FindAll(o => o.name == "textures/UI/enemyIndicator").Count;
        int before = indicators();
        enemy.TakeDamage(2, false);
        player.Health = 1;
        grid.terrain[x, y].Flags = GridFlags.Passable;
        grid.SetEnemy(x, y, null);
        EventManager.AddEvent(new MoveEvent(x, y, true));
        Frame();
        Assert.True(grid.IsRevealed(enemy.GridPosX, enemy.GridPosY));
        Assert.True(indicators() < before);
        Assert.Equal(enemy.HealthMax, enemy.Health);
        Assert.True(player.Health > 1);
    }

    // J84: the codex holds the traits of the enemies met, on revealed blocks, and of no other; revealing one unlocks its own.
    [Fact]
    public void OnlyTheEnemiesMetUnlockTheirTraitsInTheCodex()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        EnemyBase enemy = All((g, i, j) => g.GetEnemy(i, j)).Find(e => e.Effects.Count > 0 && e.GridPosX > 0 && !e.IsRevealed);
        int x = enemy.GridPosX - 1, y = enemy.GridPosY;
        grid.terrain[x, y].Flags = GridFlags.Passable;
        grid.SetEnemy(x, y, null);
        EventManager.AddEvent(new MoveEvent(x, y, true));
        Frame();
        Assert.True(enemy.IsRevealed);
        IEnumerable<Type> traits = All((g, i, j) => g.GetEnemy(i, j)).FindAll(e => e.IsRevealed).SelectMany(e => typeof(AppliedEffect).Assembly.GetTypes().Where(e.Effects.CheckEffect));
        Assert.Equal(traits.Select(t => "7|EffectCodex_" + t.Name).ToHashSet(), InfoCarrier.GetInfoCarrier().CodexEntries.Where(k => k.StartsWith("7|")).ToHashSet());
    }

    // A goblin next to the player, on revealed floor; at level 1 it has 6 health and 3 damage, at 3 it has 26 and 12.
    static EnemyBase GoblinBesideThePlayer(int _level = 1)
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        EnemyBase goblin = new Goblin(_level);
        goblin.Setup();
        goblin.PlaceInGrid(grid, GameManager.player.GridPosX + 1, GameManager.player.GridPosY);
        Frame();
        return goblin;
    }

    // J37: hovering an enemy shows its panel and the predicted outcome, and the prediction changes nothing.
    [Fact]
    public void HoveringAnEnemyShowsItsPanelAndPredictsWithoutChangingAnything()
    {
        EnemyBase goblin = GoblinBesideThePlayer();
        Input.mouse = Camera.main.WorldToScreenPoint(new Vector3(goblin.GridPosX + 0.5f, goblin.GridPosY + 0.5f, 0f));
        Frame();
        Frame();
        Assert.Same(goblin, ((EnemyInfoPanel)GameManager.interfaceManager.PanelStack.CurrentPanel).Enemy);
        Assert.Equal((9, 10), (goblin.Health, GameManager.player.Health));
        Assert.NotNull(GameObject.Find("ThoughtBubble"));
    }

    // J37 (selection): selecting an enemy opens its selected panel and unselecting closes it; the radial menu on it casts a glyph at it.
    [Fact]
    public void SelectingAnEnemyOpensItsPanelAndItsRadialMenuCastsAtIt()
    {
        EnemyBase goblin = GoblinBesideThePlayer(3);
        GridPos pos = new GridPos(goblin.GridPosX, goblin.GridPosY);
        EventManager.AddEvent(new SelectEnemyAtPosEvent(pos));
        Frame();
        Assert.IsType<EnemySelectedInfoPanel>(GameManager.interfaceManager.PanelStack.CurrentPanel);
        ((LastEnemySelectionHandler)EventManager.GetHandlerByType(typeof(LastEnemySelectionHandler))).UnselectEnemy();
        Frame();
        Assert.Null(GameManager.interfaceManager.PanelStack.GetEnemyPanel(false));

        GameManager.player.Inventory.AddItem(new FireballGlyph());
        EventManager.AddHandler(new RadialSelectionHandler(pos, RadialTargetType.Enemy));
        Frame();
        GameObject.Find("Choice Panel").GetComponentsInChildren<PaperTextButton>()[0].FireEvent(InputEventType.MouseRelease);
        Frame();
        Assert.True(goblin.Health < goblin.HealthMax);
        Assert.False(EventManager.HandlerExists<RadialSelectionHandler>());
    }

    // J38: the enemy strikes first at equal level, the player strikes back (the summary shows it); the kill's XP and an ExperienceEvent's give a level-up; the Fighter's trait turns back the first death, the next is death, whose panel stays up; J36: the dead hero walks no more.
    [Fact]
    public void ClickingAnAdjacentEnemyFightsItToDeathAndLevelsUp()
    {
        PlayerObject player = GameManager.player;
        EnemyBase goblin = GoblinBesideThePlayer();
        Click(goblin.GridPosX, goblin.GridPosY);
        Assert.Equal((4, 8), (goblin.Health, player.Health));
        Assert.Contains(GameObject.Find("PlayerInfoPanel").GetComponentsInChildren<TextMeshBase>(), t => t.Text == "HP 8/10");
        EventManager.AddEvent(new ExperienceEvent(player, null, 4));
        Click(goblin.GridPosX, goblin.GridPosY);
        Assert.Null(GameManager.gridManager.CurrentGrid.GetEnemy(goblin.GridPosX, goblin.GridPosY));
        Assert.Equal((2, 20, 10), (player.Level, player.Health, player.BaseDamage));

        player.Health = 2;
        EnemyBase next = GoblinBesideThePlayer(3);
        for (int i = 1; i >= 0; i--)
        {
            EventManager.AddEvent(new AttackEvent(player, next, new AttackInfoObject(player, next)));
            Frame();
            Assert.Equal((i, 29), (player.Health, next.Health));
        }
        Click(player.GridPosX, player.GridPosY);
        Assert.IsType<DeathPanel>(GameManager.interfaceManager.PanelStack.CurrentPanel);
        int x = player.GridPosX;
        GameManager.gridManager.CurrentGrid.terrain[x - 1, player.GridPosY].Flags = GridFlags.Passable;
        GameManager.gridManager.CurrentGrid.SetEnemy(x - 1, player.GridPosY, null);
        Key(KeyCode.LeftArrow);
        Assert.Equal(x, player.GridPosX);
    }

    // J82: at every level a hero at full health beats an enemy of its own level, which strikes first.
    [Fact]
    public void AHeroAtFullHealthBeatsAnEnemyOfItsOwnLevel()
    {
        PlayerObject player = GameManager.player;
        for (int n = 1; n <= 10; n++)
        {
            player.AddExperience(n == 1 ? 0 : player.ExperienceMax - player.Experience);
            EnemyBase goblin = GoblinBesideThePlayer(n);
            Assert.False(new AttackInfoObject(player, goblin).playerStrikesFirst);
            for (int i = 0; i < 5 && goblin.Health > 0; i++)
                Click(goblin.GridPosX, goblin.GridPosY);
            Assert.Null(GameManager.gridManager.CurrentGrid.GetEnemy(goblin.GridPosX, goblin.GridPosY));
            Assert.True(player.Health > 1, "level " + n);
        }
    }

    // J37, J46, J55: aimed at a hovered enemy, the poison glyph's preview shows in the thought bubble; the cast poisons the enemy with level x10 poison stacks, which mark it.
    [Fact]
    public void ThePoisonGlyphPreviewsInTheBubbleAndMarksTheEnemyWithPoisonStacks()
    {
        EnemyBase goblin = GoblinBesideThePlayer();
        EventRecorder bubble = new EventRecorder(typeof(ThoughtBubblePoisonEvent));
        EventManager.AddHandler(bubble);
        PoisonGlyph glyph = new PoisonGlyph();
        GameManager.player.Inventory.AddItem(glyph);
        EventManager.AddEvent(new InventoryTryUseItemEvent(GameManager.player.Inventory.GetSlot(glyph), glyph));
        Click(goblin.GridPosX, goblin.GridPosY);
        Assert.Same(goblin, ((ThoughtBubblePoisonEvent)Assert.Single(bubble.seen)).enemy);
        Assert.Equal(10, ((PoisonStackEnemyEffect)goblin.Effects.GetEffectInstance(typeof(PoisonStackEnemyEffect))).poisonStacks);
        Assert.Equal(2, System.Array.FindAll(goblin.InGameObject.GetComponentsInChildren<SpriteBase>(), s => s.name.EndsWith("sheet6")).Length);
    }

    // J42, J60: a reflex potion rolls the dodge ahead, which the hover shows; the enemy's blow is dodged, using the potion's dodge up.
    [Fact]
    public void AReflexPotionDodgesTheNextBlow()
    {
        PlayerObject player = GameManager.player;
        EnemyBase goblin = GoblinBesideThePlayer(3);
        player.Effects.AddEffectInstance(typeof(DodgeEffect), new DodgeEffect(player.Effects, 90));
        EventRecorder seen = new EventRecorder(typeof(ThoughtBubbleDodgeEvent), typeof(PlayerDodgeEvent));
        EventManager.AddHandler(seen);
        ReflexPotionItem potion = new ReflexPotionItem();
        player.Inventory.AddItem(potion);
        EventManager.AddEvent(new InventoryTryUseItemEvent(player.Inventory.GetSlot(potion), potion));
        Frame();
        Click(goblin.GridPosX, goblin.GridPosY);
        Assert.IsType<ThoughtBubbleDodgeEvent>(seen.seen[0]);
        Assert.IsType<PlayerDodgeEvent>(seen.seen[1]);
        Assert.Equal(10, player.Health);
        Assert.Equal(90, player.Effects.GetEffectInstance(typeof(DodgeEffect)).EffectCount);
    }

    // J40: a double-click takes a potion; stepping on gold takes it; a shop refuses without the gold and sells with it, the item going in as the handlers hear it; a chest opens; the level's stairs lead down to an encounter, leaving their panel behind for the panel of the stairs arrived on, whose Space leads back up.
    [Fact]
    public void PickupsShopsChestsAndStairs()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        PlayerObject player = GameManager.player;
        player.Gold = 0;
        int x = player.GridPosX, y = player.GridPosY;
        new PickupInteraction(new StrengthPotionItem()).PlaceInGrid(grid, x, y);
        grid.GetPickupList(x + 1, y).RemoveAll(p => p is GoldPickup);
        new GoldPickup(7).PlaceInGrid(grid, x + 1, y);
        grid.terrain[x + 1, y].Flags = GridFlags.Passable;
        grid.SetEnemy(x + 1, y, null);
        Click(x, y);
        Click(x, y);
        Assert.True(player.Inventory.HasItemType(typeof(StrengthPotionItem)));
        EventManager.AddEvent(new MoveEvent(x + 1, y, false));
        Frame();
        Assert.Equal(7, player.Gold);

        ShopInteraction shop = new ShopInteraction(new ReflexPotionItem(), 8, 0);
        shop.PlaceInGrid(grid, x, y);
        EventManager.AddEvent(new ShopPickupEvent(shop));
        Frame();
        Assert.False(player.Inventory.HasItemType(typeof(ReflexPotionItem)));
        player.Gold = 9;
        EventRecorder heard = new EventRecorder(typeof(InventoryAddItemEvent));
        EventManager.AddHandler(heard);
        EventManager.AddEvent(new ShopPickupEvent(shop));
        Frame();
        Assert.Equal(1, player.Gold);
        Assert.True(player.Inventory.HasItemType(typeof(ReflexPotionItem)));
        Assert.Same(shop.item, ((InventoryAddItemEvent)Assert.Single(heard.seen)).item);

        // the level's chest: stepping on it shows its panel, whose Open leaves the item in its place
        ChestInteraction chest = (ChestInteraction)All((g, i, j) => g.GetPickupList(i, j).Find(p => p is ChestInteraction))[0];
        grid.SetEnemy(chest.gridX, chest.gridY, null);
        EventManager.AddEvent(new MoveEvent(chest.gridX, chest.gridY, true));
        Frame();
        GameManager.interfaceManager.PanelStack.CurrentPanel.PlayerInteract();
        Frame();
        Assert.IsNotType<ChestInfoPanel>(GameManager.interfaceManager.PanelStack.CurrentPanel);
        Assert.Same(chest.item, ((PickupInteraction)grid.GetPickupList(chest.gridX, chest.gridY).Find(p => p is PickupInteraction)).item);

        DungeonStairsInteraction down = (DungeonStairsInteraction)All((g, i, j) => g.GetPickupList(i, j).Find(p => p is DungeonStairsInteraction))[0];
        Assert.False(down.subDungeon.IsRoot);
        EventManager.AddEvent(new UIAddDungeonStairsPanel(down));
        EventManager.AddEvent(new DungeonStairsEvent(down));
        Frame();
        GridLevel sub = GameManager.gridManager.CurrentGrid;
        Assert.Same(down.subDungeon.MyGrid, sub);
        Assert.Equal(2, GameManager.interfaceManager.PanelStack.Count);
        Assert.True(sub.IsRevealed(player.GridPosX, player.GridPosY));
        // the stairs arrived on show their panel, so Space takes them back up, once an encounter's
        // speech on arrival (Pan's labyrinth) is read
        if (GameManager.interfaceManager.FullscreenBlocking)
            Key(KeyCode.Space);
        Key(KeyCode.Space);
        Assert.Same(grid, GameManager.gridManager.CurrentGrid);
        Assert.Equal(new[] { down.gridX, down.gridY }, new[] { player.GridPosX, player.GridPosY });
        Assert.Equal(2, GameManager.interfaceManager.PanelStack.Count);
        Assert.Equal(2, GameManager.gridManager.GridStack.Count);
    }

    // J40: the level's signpost shows its message in a bubble on the first visit; interacting shows it again.
    [Fact]
    public void TheSignpostShowsItsMessage()
    {
        SignpostInteraction sign = (SignpostInteraction)All((g, i, j) => g.GetPickupList(i, j).Find(p => p is SignpostInteraction))[0];
        GameManager.gridManager.CurrentGrid.SetEnemy(sign.gridX, sign.gridY, null);
        EventManager.AddEvent(new MoveEvent(sign.gridX, sign.gridY, true));
        Frame();
        SignpostPanel panel = Assert.IsType<SignpostPanel>(GameManager.interfaceManager.PanelStack.CurrentPanel);
        Assert.NotNull(panel.attachedPanel);
        panel.attachedPanel.Destroy();
        Frame();
        panel.PlayerInteract();
        Frame();
        Assert.NotNull(panel.attachedPanel);
    }

    // J75, J40: the exploding sign read anyway where the hero stands goes, and its loot's panels show at once, so Space takes both items.
    [Fact]
    public void TheExplodingSignReadAnywayLeavesItsLootToTakeWithSpace()
    {
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        grid.terrain[2, 2].Flags = GridFlags.Passable;
        grid.SetEnemy(2, 2, null);
        grid.GetPickupList(2, 2).Clear();
        new ExplodingSignSubDungeon().AddEncounter(grid);
        EventManager.AddEvent(new MoveEvent(2, 2, true));
        Frame();
        GameObject.Find("PaperTextButton(Clone)").GetComponent<PaperTextButton>().FireEvent(InputEventType.MouseRelease);
        Frame();
        Key(KeyCode.Space);
        Key(KeyCode.Space);
        Assert.True(GameManager.player.Inventory.HasItemType(typeof(CompressionSealItem)));
        Assert.True(GameManager.player.Inventory.HasItemType(typeof(DamageToManaPotionItem)));
    }

    // J57: the live-fire tutorial plays its own level, its first enemy by the waypoints; the boss's death is the victory that opens the way out,
    // and its head, picked up from the trophy panel, goes home in the loot.
    [Fact]
    public void TheLiveFireTutorialPlaysItsLevelToItsWayOut()
    {
        Enter(typeof(TutorialDungeonLiveFire));
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        Assert.Equal((9, 9), (GameManager.player.GridPosX, GameManager.player.GridPosY));
        Assert.Equal(1, grid.GetEnemy(11, 8).Level);
        Assert.IsType<FireballGlyph>(((PickupInteraction)grid.GetPickupList(16, 10)[0]).item);
        EnemyBase boss = grid.GetEnemy(3, 8);
        Assert.True(grid.IsWall(3, 4));
        EventManager.AddEvent(new EnemyDeathEvent(GameManager.player, boss));
        Frame();
        Frame();
        Assert.False(grid.IsWall(3, 4));
        EventManager.AddEvent(new MoveEvent(3, 8, true));
        Frame();
        // the hand points at the trophy panel beside the grid
        Assert.Equal(new Vector2(22f, 3f), (Vector2)GameObject.Find("AdvisorHandDungeonPanel").transform.position);
        GameManager.interfaceManager.PanelStack.CurrentPanel.PlayerInteract();
        Frame();
        EventManager.AddEvent(new MoveEvent(3, 4, true));
        Frame();
        Assert.IsType<DungeonExitPanel>(GameManager.interfaceManager.PanelStack.CurrentPanel);
        EventManager.AddEvent(new DungeonExitEvent());
        Frame();
        Assert.Contains(InfoCarrier.GetInfoCarrier().LootData.loot, i => i is GooBlobBossHeadItem);
    }

    // J41 (use and hotkey): a click on its slot, hovered first, uses the health potion, whose last charge leaves the inventory; so does the "p" hotkey, the slot showing the charges left.
    [Fact]
    public void TheHotkeyUsesAnItemFromTheInventory()
    {
        PlayerObject player = GameManager.player;
        player.Inventory.AddItem(new HealthPotionItem());
        EventManager.AddEvent(new UIRefreshTabPanelsEvent());
        MouseAt(GameObject.Find("InventoryItemButton").transform.position + new Vector3(0f, -1.2f, 0f));
        Input.SetButton(0, true);
        Frame();
        Input.SetButton(0, false);
        Frame();
        Assert.False(player.Inventory.HasItemType(typeof(HealthPotionItem)));
        player.Inventory.AddItem(new HealthPotionItem());
        player.Inventory.AddItem(new HealthPotionItem());
        player.Inventory.AddItem(new HealthPotionItem());
        EventManager.AddEvent(new UIRefreshTabPanelsEvent());
        Frame();
        Input.typed = "p";
        Frame();
        Frame();
        Assert.Contains(Engine.objects, o => o.activeInHierarchy && o.GetComponent<TextMeshBase>() != null && o.GetComponent<TextMeshBase>().Text == "2");
        for (int i = 0; i < 2; i++)
        {
            Input.typed = "p";
            Frame();
            Frame();
        }
        Assert.False(player.Inventory.HasItemType(typeof(HealthPotionItem)));
    }

    // J41 (set a hotkey): Shift+k over the potion's button binds k to it, and k then drinks it.
    [Fact]
    public void ShiftAndALetterOverAnItemMakesTheLetterItsHotkey()
    {
        PlayerObject player = GameManager.player;
        player.Inventory.AddItem(new HealthPotionItem());
        EventManager.AddEvent(new UIRefreshTabPanelsEvent());
        Frame();
        MouseAt(GameObject.Find("InventoryItemButton").transform.position + new Vector3(0f, -1.2f, 0f));
        Input.SetKey(KeyCode.LeftShift, true);
        Input.typed = "K";
        Frame();
        Input.SetKey(KeyCode.LeftShift, false);
        Input.typed = "k";
        Frame();
        Frame();
        Assert.False(player.Inventory.HasItemType(typeof(HealthPotionItem)));
    }

    // Drags an item from its slot as its button does, let go on a slot or, with none, under the mouse.
    static void Drag(InventoryItem _item, InventorySlot _to)
    {
        InventorySlot from = GameManager.player.Inventory.GetSlot(_item);
        InventoryItemButton button = GameObject.Find("InventoryItemButton").GetComponent<InventoryItemButton>();
        EventManager.AddEvent(new InventoryDragItemEvent(button, from, _item));
        if (_to != null)
            EventManager.AddEvent(new InventoryDragReleaseEvent(button, _to));
        EventManager.AddEvent(new InventoryDragReleaseAbortedEvent(button, from, _item));
        Frame();
    }

    static void MouseAt(Vector3 _world)
    {
        Input.mouse = Camera.main.WorldToScreenPoint(_world);
        Frame();
    }

    // J41 (drag and convert): an item dragged to an empty slot moves there; let go on the conversion bar it leaves, its value and the glove's one-off bonus filling the bar.
    [Fact]
    public void DraggingMovesAnItemAndConvertsItOnTheBar()
    {
        PlayerObject player = GameManager.player;
        Inventory inventory = player.Inventory;
        inventory.AddItem(new MidasGloveItem());
        CrystalBallItem ball = new CrystalBallItem();
        inventory.AddItem(ball);
        Drag(ball, inventory.GetSlot(6));
        Assert.Same(inventory.GetSlot(6), inventory.GetSlot(ball));
        MouseAt(GameObject.Find("ConversionBar").transform.position + new Vector3(1f, 0.4f, 0f));
        Drag(ball, null);
        Assert.False(inventory.HasItemType(typeof(CrystalBallItem)));
        Assert.Equal(45 + 11, player.ConversionPoints);
        Assert.False(player.Effects.CheckEffect(typeof(ConversionBonusEffect)));
    }

    // J40, J41 (seals): a translocation seal let go on a shop buys its item from afar; a compression seal let go on an item makes it small, in the slot for small items.
    [Fact]
    public void SealsFetchAShopsItemAndCompressAnItem()
    {
        PlayerObject player = GameManager.player;
        GridLevel grid = GameManager.gridManager.CurrentGrid;
        int x = player.GridPosX, y = player.GridPosY;
        ShopInteraction shop = new ShopInteraction(new CrystalBallItem(), 8, 0);
        shop.PlaceInGrid(grid, x + 1, y);
        player.Gold = 9;
        TranslocationSealItem translocation = new TranslocationSealItem();
        player.Inventory.AddItem(translocation);
        MouseAt(new Vector3(x + 1.5f, y + 0.5f, 0f));
        Drag(translocation, null);
        Assert.Equal(1, player.Gold);
        Assert.False(player.Inventory.HasItemType(typeof(TranslocationSealItem)));

        InventoryItem ball = player.Inventory.GetItemByType(typeof(CrystalBallItem));
        CompressionSealItem compression = new CompressionSealItem();
        player.Inventory.AddItem(compression);
        Drag(compression, player.Inventory.GetSlot(ball));
        Assert.Same(player.Inventory.GetSlot(0), player.Inventory.GetSlot(ball));
        Assert.False(player.Inventory.HasItemType(typeof(CompressionSealItem)));
    }
}
