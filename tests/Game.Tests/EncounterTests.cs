/*
 * Tests encounter levels: each test builds a fresh 15 by 10 level of floor with the player at
 * (0,0), has a dungeon builder add its encounter, then drives it by queuing events and running
 * engine frames. SeenHandler records every event of the listed types, so assertions check what an
 * encounter raised (gold spent or earned, experience, items added or removed, popups registered)
 * rather than reading scattered game state. Talk and Open stand in for the click and interface
 * handlers and return the last speech bubble registered; Press fires a button's release. Every
 * helper runs a frame after queuing, and assertions read the recorder only after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Keeps every event of the listed types that reaches it, to see what an encounter raised.
public class SeenHandler : GameEventHandler
{
    /// <summary>
    /// Kept in arrival order and never cleared, so tests take Single or Last, or compare a count
    /// taken before an action with one taken after.
    /// </summary>
    public readonly List<GameEvent> seen = new List<GameEvent>();

    public SeenHandler(params Type[] _types) : base(1000)
    {
        // The given types are appended to typeList; with no types the list gains nothing.
        typeList.AddRange(_types);
    }

    public override void ProcessGameEvent(GameEvent _event)
    {
        // Records the event as it is, without changing it.
        seen.Add(_event);
    }

    public List<T> Of<T>() where T : GameEvent
    {
        // OfType matches by runtime type, subclasses included, and ToList gives a copy in arrival
        // order.
        return seen.OfType<T>().ToList();
    }
}

// An encounter level entered as the run enters it: floor everywhere, the player at (0,0), the
// spawn and click handlers of the gameplay scene, and the dungeon's AddEncounter.
public class EncounterTests
{
    readonly GridLevel level;
    readonly PlayerObject player;
    /// <summary>
    /// xUnit builds a new instance for each test, so this recorder starts empty every time.
    /// </summary>
    readonly SeenHandler seen = new SeenHandler(typeof(UIRegisterPopupPanelEvent), typeof(SpendGoldEvent), typeof(EarnGoldEvent),
        typeof(ExperienceEvent), typeof(InventoryAddItemEvent), typeof(InventoryRemoveItemEvent), typeof(ItemSpawnEvent),
        typeof(MoveEvent), typeof(FloorRemoveEvent), typeof(FloorAddEvent), typeof(PlayerPietyEvent), typeof(AnimConcealEvent), typeof(EnemyQuietRemoveEvent), typeof(EnemyBlinkEvent), typeof(SeaWarriorReactEvent), typeof(UIClosePanelEvent));

    public EncounterTests()
    {
        new GameObject("EventManager").AddComponent<EventManager>();
        // Made only when none is found, so one an earlier test left is kept with whatever it
        // holds.
        if (InfoCarrier.GetInfoCarrier() == null)
        {
            new GameObject("InfoCarrier").AddComponent<InfoCarrier>();
        }
        // Set on the static GameManager so the encounters and handlers reach this test's player.
        player = GameManager.player = new PlayerObject(new ClassFighter(), new RaceHuman(false));
        // The level used is the one built below and made current; this dungeon only gives the
        // manager something to start from.
        GameManager.gridManager = new GridManager(new SimpleDungeon01());
        level = GridLevel.CreateNew(15, 10, true, null);
        // Every block is made floor, so encounter placements and moves land regardless of what
        // terrain the new level came with.
        foreach (GridBlock block in level.terrain)
        {
            block.Flags = GridFlags.Passable;
        }
        GameManager.gridManager.SetCurrentGrid(level);
        player.PlaceInGrid(level, 0, 0);
        // Casting ~0 sets every bit of the slot's item type value.
        player.Inventory.AddSlot(new InventorySlot((InventoryItemType)~0, 4));
        EventManager.AddHandler(new EnemySpawnHandler());
        EventManager.AddHandler(new ClickHandler());
        EventManager.AddHandler(seen);
    }

    void Enter(DungeonBuilderBase _dungeon)
    {
        // The frame after AddEncounter processes what the encounter raised on entry, such as the
        // labyrinth's speech or the floor the trolls remove, so those are recorded before the test
        // acts.
        _dungeon.AddEncounter(level);
        Engine.Frame();
    }

    // Attacks a speaker as the click handler does, and returns the bubble it opens.
    SpeechBubblePanel Talk(int _x, int _y)
    {
        EventManager.AddEvent(new PlayerInteractWithEnemyEvent(player, level.GetEnemy(_x, _y)));
        Engine.Frame();
        // If this talk opened nothing, the bubble returned is an earlier one; tests that expect
        // silence compare popup counts instead. Last throws when no popup was ever registered.
        return LastBubble();
    }

    SpeechBubblePanel LastBubble()
    {
        return (SpeechBubblePanel)seen.Of<UIRegisterPopupPanelEvent>().Last().panel;
    }

    static PaperTextButton[] Buttons(SpeechBubblePanel _panel)
    {
        return _panel.GetComponentsInChildren<PaperTextButton>();
    }

    void Press(PaperTextButton _button)
    {
        // A mouse release is the input that makes a paper button act.
        _button.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
    }

    // Opens a trigger for the first time: its quest event, built as the interface handler builds it.
    SpeechBubblePanel Open(int _x, int _y)
    {
        // Assumes the first pickup on the cell is the trigger; the cast throws otherwise.
        QuestTrigger trigger = (QuestTrigger)level.GetPickupList(_x, _y)[0];
        // Builds the trigger's quest event by reflection, passing the trigger as the constructor's
        // only argument.
        EventManager.AddEvent((GameEvent)Activator.CreateInstance(trigger.questEventType, trigger));
        Engine.Frame();
        return LastBubble();
    }

    List<T> Enemies<T>() where T : EnemyBase
    {
        List<T> found = new List<T>();
        // Scans columns in the outer loop, so the list runs by x, then y; tests that take [0] get
        // the first found in that order.
        for (int i = 0; i < level.xBlocks; i++)
            for (int j = 0; j < level.yBlocks; j++)
                if (level.GetEnemy(i, j) is T enemy)
                    found.Add(enemy);
        return found;
    }

    void Raise(GameEvent _event)
    {
        EventManager.AddEvent(_event);
        Engine.Frame();
    }

    [Fact]
    public void J65_GroveOffersOnlyTheDonationsTheGoldCoversAndTradesGoldForExperience()
    {
        Enter(new KnowledgeGroveSubDungeon());
        player.Gold = 20;
        // At 20 gold the grove shows three buttons; at 40 the last one is the 35 gold donation
        // worth 50 experience.
        Assert.Equal(3, Buttons(Talk(2, 3)).Length);
        player.Gold = 40;
        Press(Buttons(Talk(2, 3)).Last());
        Assert.Equal(35, seen.Of<SpendGoldEvent>().Single().amount);
        Assert.Equal(50, seen.Of<ExperienceEvent>().Single().experience);
        // A later talk registering no popup shows the grove does not speak again after the
        // donation.
        int bubbles = seen.Of<UIRegisterPopupPanelEvent>().Count;
        Talk(2, 3);
        Assert.Equal(bubbles, seen.Of<UIRegisterPopupPanelEvent>().Count);
    }

    [Fact]
    public void J66_SolitudeSellsARevealGlyphOnlyForTwentyFiveGoldAndOnce()
    {
        Enter(new SolitudeSubDungeon());
        player.Gold = 24;
        // One button below 25 gold; with 25 the last button buys, and afterwards the bubble has no
        // buttons at all.
        Assert.Single(Buttons(Talk(2, 3)));
        player.Gold = 25;
        Press(Buttons(Talk(2, 3)).Last());
        Assert.Equal(25, seen.Of<SpendGoldEvent>().Single().amount);
        Assert.IsType<RevealGlyph>(seen.Of<InventoryAddItemEvent>().Single().item);
        Assert.Empty(Buttons(Talk(2, 3)));
    }

    [Fact]
    public void J67_MonsterShopSellsAMonsterForThreeGoldAndRefusesWithout()
    {
        Enter(new MonsterShopSubDungeon());
        player.Gold = 2;
        Assert.Single(Buttons(Open(2, 3)));
        player.Gold = 3;
        Press(Buttons(Open(2, 3)).Last());
        Assert.Equal(3, seen.Of<SpendGoldEvent>().Single().amount);
        // The bought monster appears at (2,1).
        Assert.NotNull(level.GetEnemy(2, 1));
        int bubbles = seen.Of<UIRegisterPopupPanelEvent>().Count;
        Open(2, 3);
        Assert.Equal(bubbles, seen.Of<UIRegisterPopupPanelEvent>().Count);
    }

    [Fact]
    public void J68_ArenaRunsThreeRoundsPayingFiveTenAndFifteen()
    {
        Enter(new HitBallSubDungeon());
        Assert.True(level.IsRevealed(3, 2) && level.IsRevealed(3, 8));
        foreach (Type baller in new[] { typeof(HitBaller1), typeof(HitBaller2), typeof(HitBaller3) })
        {
            // Each round: the last button starts it, its baller dies and is quietly removed, then
            // interacting with the latest bubble closes it.
            Press(Buttons(Talk(1, 8)).Last());
            EnemyBase enemy = Enemies<EnemyBase>().Single(e => e.GetType() == baller);
            Raise(new EnemyDeathEvent(player, enemy));
            Raise(new EnemyQuietRemoveEvent(enemy));
            LastBubble().PlayerInteract();
            Engine.Frame();
            Assert.Same(LastBubble(), seen.Of<UIClosePanelEvent>().Last().panel);
        }
        Assert.Equal(new[] { 5, 10, 15 }, seen.Of<EarnGoldEvent>().Select(e => e.amount));
        Assert.Empty(Buttons(Talk(1, 8)));
    }

    [Fact]
    public void J69_WizardTradesASummonGlyphForTwoWhistlesThatCallTheNearestEnemy()
    {
        Enter(new WizardExeSubDungeon());
        // Without a summon glyph the follow-up bubble offers no choice.
        Press(Buttons(Talk(2, 3)).Last());
        Assert.Empty(Buttons(LastBubble()));
        SummonGlyph glyph = new SummonGlyph();
        player.Inventory.AddItem(glyph);
        Press(Buttons(Talk(2, 3)).Last());
        // With the glyph, the follow-up bubble's last button makes the trade.
        Press(Buttons(LastBubble()).Last());
        Assert.Same(glyph, seen.Of<InventoryRemoveItemEvent>().Single().item);
        List<WhistleItem> whistles = seen.Of<InventoryAddItemEvent>().Select(e => e.item).OfType<WhistleItem>().ToList();
        Assert.Equal(2, whistles.Count);
        // The whistle is put in the inventory before use; the enemy it calls is the wizard at
        // (2,3), the only one placed.
        player.Inventory.AddItem(whistles[0]);
        whistles[0].UseItem();
        Engine.Frame();
        Assert.Same(level.GetEnemy(2, 3), seen.Of<EnemyBlinkEvent>().Single().enemy);
    }

    [Fact]
    public void J70_PenMageDragonGivesAKnockBackGlyphAtTheFirstMeetingOnly()
    {
        Enter(new PenMageSubDungeon());
        // Two talks yet a single KnockBackGlyph added.
        Talk(2, 3);
        Talk(2, 3);
        Assert.IsType<KnockBackGlyph>(seen.Of<InventoryAddItemEvent>().Single().item);
    }

    [Fact]
    public void J71_SeaWarriorSpeaksOnceWhenRevealedAndReactsToDamage()
    {
        Enter(new SeaWarriorSubDungeon());
        EnemyBase warrior = level.GetEnemy(7, 7);
        // Two reveals of the same cell give one popup.
        Raise(new RevealEvent(level, 7, 7, false));
        Raise(new RevealEvent(level, 7, 7, false));
        Assert.Single(seen.Of<UIRegisterPopupPanelEvent>());
        // One point of melee damage makes the warrior react and blink.
        Raise(new PlayerDealMeleeDamageEvent(player, warrior, 1, false, 0f, null));
        Assert.Same(warrior, seen.Of<SeaWarriorReactEvent>().Single().actor);
        Assert.Contains(seen.Of<EnemyBlinkEvent>(), e => e.enemy == warrior);
    }

    [Fact]
    public void J72_TrollsInOrderOnTheirCellsOpenTheFloor()
    {
        Enter(new NewWorldSubDungeon());
        Assert.Equal(new GridPos(7, 5), seen.Of<FloorRemoveEvent>().Single().pos);
        // Ordered 02, 01, 03 and placed left to right on (6,8) to (8,8); a blink in that order
        // adds no floor.
        List<EnemyBase> trolls = new List<EnemyBase> { Enemies<WorldTroll02>()[0], Enemies<WorldTroll01>()[0], Enemies<WorldTroll03>()[0] };
        for (int i = 0; i < 3; i++)
        {
            level.RemoveEnemy(trolls[i].GridPosX, trolls[i].GridPosY);
            trolls[i].PlaceInGrid(level, 6 + i, 8);
        }
        Raise(new EnemyBlinkEvent(trolls[0], new GridPos(6, 8), true));
        Assert.Empty(seen.Of<FloorAddEvent>());
        // Swapping the first two cells leaves 01, 02, 03 from x 6 to 8, and the next blink puts
        // the floor back at (7,5).
        level.SetEnemy(6, 8, trolls[1]);
        level.SetEnemy(7, 8, trolls[0]);
        Raise(new EnemyBlinkEvent(trolls[0], new GridPos(7, 8), true));
        Assert.Equal(new GridPos(7, 5), seen.Of<FloorAddEvent>().Single().pos);
        Assert.False(level.IsEnemy(8, 8));
    }

    [Fact]
    public void J73_CryptFogsTheVampiresOutOfReachWhenTheBossBlinks()
    {
        Enter(new VampireCryptDungeon());
        foreach (GridBlock block in level.terrain)
        {
            // Every block starts at reveal level 2 so any drop to 1 is visible.
            block.RevealLevel = 2;
        }
        Raise(new EnemyBlinkEvent(Enemies<VampireBoss>().Single(), new GridPos(), true));
        // Far means outside the 2 by 2 corner by the player: a vampire at (1,1) stays at 2, one at
        // (1,2) drops to 1, and each far one raises one AnimConcealEvent.
        List<EnemyBase> far = Enemies<EnemyBase>().Where(v => v.GridPosX >= 2 || v.GridPosY >= 2).ToList();
        Assert.All(Enemies<EnemyBase>(), v => Assert.Equal(far.Contains(v) ? 1 : 2, level.terrain[v.GridPosX, v.GridPosY].RevealLevel));
        Assert.Equal(far.Count, seen.Of<AnimConcealEvent>().Count);
    }

    [Fact]
    public void J74_MarwoodSpeaksWhenTheLabyrinthIsEntered()
    {
        Enter(new PanLabyrinthSubDungeon());
        Assert.IsType<Marwood>(level.GetEnemy(5, 5));
        Assert.Single(seen.Of<UIRegisterPopupPanelEvent>());
    }

    // J75: read anyway, the sign leaves its cell, so a double-click there finds the loot under it.
    [Fact]
    public void J75_SignDropsItsLootOnceAndReadingItExplodesAndLeavesItsCell()
    {
        Enter(new ExplodingSignSubDungeon());
        player.Health = 10;
        SpeechBubblePanel bubble = Open(2, 2);
        Open(2, 2);
        // The sign was opened twice, yet two item spawns in all show its loot drops once; the
        // press takes health from 10 to 1.
        Press(Buttons(bubble).Single());
        Assert.Equal(1, player.Health);
        Assert.Equal(2, seen.Of<ItemSpawnEvent>().Count);
        Assert.Empty(level.GetPickupList(2, 2));
    }

    [Fact]
    public void J76_GoatGodSpawnsEightGoatsOnceAndPaysPietyForTheirDeaths()
    {
        Enter(new GoatGodSubDungeon());
        // Two openings, still eight goats; one goat's death pays 2 piety.
        Open(2, 2);
        Open(2, 2);
        Assert.Equal(8, Enemies<LekonGoat>().Count);
        Assert.True(player.Effects.CheckEffect(typeof(GoatKillEffect)));
        Raise(new EnemyDeathEvent(player, Enemies<LekonGoat>()[0]));
        Assert.Equal(2, seen.Of<PlayerPietyEvent>().Single().pietyChange);
    }

    [Fact]
    public void J77_TakingTheHeartSpawnsTheDragonAndConvertingItKillsIt()
    {
        // Only this test adds these handlers, so the heart really enters the inventory and can be
        // converted.
        EventManager.AddHandler(new PickupHandler());
        EventManager.AddHandler(new InventoryHandler());
        Enter(new DragonHeartSubDungeon());
        InventoryItem heart = seen.Of<ItemSpawnEvent>().Single().item;
        // Picking up the heart at (2,4) spawns the dragon at (2,2); converting the heart takes its
        // health to 0.
        Raise(new ItemPickupEvent(heart, (PickupInteraction)level.GetPickupList(2, 4)[0]));
        EnemyBase dragon = level.GetEnemy(2, 2);
        Assert.IsType<DragonHeartEnemy>(dragon);
        Raise(new PlayerConvertItemEvent(player, heart, 0));
        Assert.Equal(0, dragon.Health);
    }

    // J78: the encounters the first commit held only as events.
    static string Said(SpeechBubblePanel _panel)
    {
        // The first text mesh in the bubble is taken as the spoken line.
        return _panel.GetComponentsInChildren<TextMeshBase>()[0].Text;
    }

    [Fact]
    public void J78_BloodFountainTradesHealthForExperienceAndResets()
    {
        Enter(new BloodFountainSubDungeon());
        player.Health = 10;
        PaperTextButton give = Buttons(Open(2, 2)).Last();
        QuestTrigger fountain = (QuestTrigger)level.GetPickupList(2, 2)[0];
        // Cleared before the trade so the assertion below shows the fountain sets it back; giving
        // takes health from 10 to 5 for 10 experience.
        fountain.firstTime = false;
        Press(give);
        Assert.Equal(5, player.Health);
        Assert.Equal(10, seen.Of<ExperienceEvent>().Single().experience);
        Assert.True(fountain.firstTime);
    }

    [Fact]
    public void J78_DesertDragonCursesAndSpawnsItsPlantsOnce()
    {
        Enter(new DesertDragonSubDungeon());
        Talk(2, 3);
        Talk(2, 3);
        Assert.True(player.Effects.CheckEffect(typeof(CursedEffect)));
        Assert.Equal(3, Enemies<DesertPlant>().Count);
    }

    [Fact]
    public void J78_BankPaysATenthOfTheGoldOnce()
    {
        Enter(new BankSubDungeon());
        player.Gold = 50;
        Talk(2, 3);
        Talk(2, 3);
        // A tenth of 50 gold is 5, earned once over two talks.
        Assert.Equal(5, seen.Of<EarnGoldEvent>().Single().amount);
    }

    [Fact]
    public void J78_EachGraveStoneReadsItsOwnEpitaph()
    {
        Enter(new GraveStoneSubDungeon());
        Assert.NotEqual(Said(Open(1, 2)), Said(Open(3, 2)));
    }

    [Fact]
    public void J78_SpiderTemplePaysWhenTheLastWokenSpiderDies()
    {
        Enter(new SpiderTempleSubDungeon());
        // The last button wakes three spiders; 20 gold comes only with the third death.
        Press(Buttons(Open(2, 2)).Last());
        List<Spider> spiders = Enemies<Spider>();
        Assert.Equal(3, spiders.Count);
        Raise(new EnemyDeathEvent(player, spiders[0]));
        Raise(new EnemyDeathEvent(player, spiders[1]));
        Assert.Empty(seen.Of<EarnGoldEvent>());
        Raise(new EnemyDeathEvent(player, spiders[2]));
        Assert.Equal(20, seen.Of<EarnGoldEvent>().Single().amount);
    }

    [Fact]
    public void J78_SplosionExplodesWhenLitAndLeavesGold()
    {
        Enter(new SplosionSubDungeon());
        Press(Buttons(Talk(2, 3)).Last());
        Assert.False(level.IsEnemy(2, 3));
        Assert.Equal(10, seen.Of<EarnGoldEvent>().Single().amount);
    }

    [Fact]
    public void J78_VenusGivesTheChosenGiftOnly()
    {
        Enter(new VenusSubDungeon());
        // The second button picks the experience gift: 10 experience, no gold, and no bubble
        // afterwards.
        Press(Buttons(Talk(2, 3))[1]);
        Assert.Equal(10, seen.Of<ExperienceEvent>().Single().experience);
        Assert.Empty(seen.Of<EarnGoldEvent>());
        int bubbles = seen.Of<UIRegisterPopupPanelEvent>().Count;
        Talk(2, 3);
        Assert.Equal(bubbles, seen.Of<UIRegisterPopupPanelEvent>().Count);
    }

    [Fact]
    public void J78_SorcererSellsAFireballGlyphOnlyForTwentyGold()
    {
        Enter(new SorcererSubDungeon());
        player.Gold = 19;
        // One button at 19 gold; at 20 the last button buys the glyph.
        Assert.Single(Buttons(Talk(2, 3)));
        player.Gold = 20;
        Press(Buttons(Talk(2, 3)).Last());
        Assert.Equal(20, seen.Of<SpendGoldEvent>().Single().amount);
        Assert.IsType<FireballGlyph>(seen.Of<InventoryAddItemEvent>().Single().item);
    }

    [Fact]
    public void J78_YingYangSetsHealthAndManaToHalf()
    {
        Enter(new YingYangSubDungeon());
        player.Health = 1;
        Open(2, 2);
        // Integer division: a maximum of 10 gives 5, and an odd maximum rounds down.
        Assert.Equal(player.HealthMax / 2, player.Health);
        Assert.Equal(player.ManaMax / 2, player.Mana);
    }

    [Fact]
    public void J78_WizardQuestSpeakersEachSayTheirOwnLine()
    {
        Enter(new WizardQuestSubDungeon());
        // Five speakers stand at x 0 to 4 on row 4, and all five lines differ.
        Assert.Equal(5, Enumerable.Range(0, 5).Select(x => Said(Talk(x, 4))).Distinct().Count());
    }
}
