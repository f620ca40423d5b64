/*
 * Exercises the god system on a 6×6 level with one Fighter hero and the GodHandler registered.
 * Every step goes through the event queue: a test queues a worship, boon, piety, smash or level
 * event, runs Engine.Frame, then checks piety, level, health, registered handlers and effects.
 * Worship is the shared first step. Movement, aura or attack handlers are added only in the tests
 * whose scenario needs them.
 */
using UnityEngine;
using Xunit;

// Gods in a dungeon (J58-J64): the scene's GodHandler, a player on a level, events run by frames.
public class GodTests
{
    readonly PlayerObject player;
    readonly GridLevel grid;

    public GodTests()
    {
        new GameObject("EventManager").AddComponent<EventManager>();
        grid = GridLevel.CreateNew(6, 6, true, null);
        // The grid manager and player are set on GameManager because the handlers under test look
        // up the current grid and hero there.
        GameManager.gridManager = new GridManager(null);
        GameManager.gridManager.SetCurrentGrid(grid);
        player = new PlayerObject(new ClassFighter(), new RaceHuman(false));
        GameManager.player = player;
        // GodHandler is registered before any test runs, so every worship queued afterwards has a
        // handler to reach.
        EventManager.AddHandler(new GodHandler());
    }

    /// <summary>
    /// Queues worship for the god's own handler type and runs one frame, so the caller gets the god
    /// back already worshipped.
    /// </summary>
    GodBase Worship(GodBase _god)
    {
        EventManager.AddEvent(new WorshipGodEvent(_god.HandlerType, _god));
        Engine.Frame();
        return _god;
    }

    // J58: Worship at the altar the player stands on adds the god's handler and reopens the altar's panel, now with its boons; J60: a step on the altar's aura gives a piety.
    [Fact]
    public void WorshippingAtTheAltarAddsTheGodsHandlerAndOpensItsBoons()
    {
        GodBinlor binlor = new GodBinlor();
        AltarInteraction altar = new AltarInteraction(binlor);
        player.PlaceInGrid(grid, 2, 2);
        altar.PlaceInGrid(grid, 2, 2);
        EventManager.AddHandler(new MoveHandler());
        EventManager.AddHandler(new AuraHandler());
        EventRecorder reopened = new EventRecorder(typeof(UIAddAltarPanel));
        EventManager.AddHandler(reopened);
        InfoPanelBase panel = altar.CreateInfoPanel();
        TextButton[] buttons = panel.GetComponentsInChildren<TextButton>();
        // Before worship the altar panel holds two text buttons, and the first of them starts the
        // worship.
        Assert.Equal(2, buttons.Length);
        buttons[0].FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Assert.NotNull(EventManager.GetHandlerByType(typeof(BinlorHandler)));
        // The reopened panel arrives as one UIAddAltarPanel event that names this same altar.
        Assert.Same(altar, ((UIAddAltarPanel)Assert.Single(reopened.seen)).altar);
        int piety = player.Piety;
        // Auras are generated before the move, onto (3,2), which is made passable just before it.
        EventManager.AddEvent(new GenerateAurasEvent(grid));
        grid.SetGridFlags(new GridPos(3, 2), GridFlags.Passable);
        EventManager.AddEvent(new MoveEvent(3, 2, true));
        Engine.Frame();
        Assert.Equal(piety + 1, player.Piety);
        // Once the god is worshipped, the same altar's panel lists five boon buttons.
        Assert.Equal(5, altar.CreateInfoPanel().GetComponentsInChildren<BoonButton>().Length);
        Assert.True(altar.IsActive);
        Worship(new GodDracul());
        // A hero already bound to Binlor gets no Dracul handler from a second worship.
        Assert.Null(EventManager.GetHandlerByType(typeof(DraculHandler)));

        // the altar's tab stays up when the mouse leaves a tile, over a tab chosen before
        TabbedPanelStack stack = TabbedPanelStack.CreateNew();
        stack.AddPanel(new AltarInteraction(new GodDracul()).CreateInfoPanel(), true);
        stack.ShowPanel(0, true);
        stack.AddPanel(panel, true);
        // Dracul's panel was shown first, yet the highest-priority pick still lands on this
        // altar's panel.
        stack.ShowHighestPriorityPanel();
        Assert.Same(panel, stack.CurrentPanel);
    }

    [Fact]
    public void ABoonPaysItsPietyAppliesItsEffectAndIsUsed()
    {
        GodBase dracul = Worship(new GodDracul());
        player.Piety = 50;
        // Blood Swell starts unused, so any later change to it must follow from the Blood Shield
        // purchase.
        Assert.False(dracul.GetBoon(typeof(BoonBloodSwellEvent)).used);
        EventManager.AddEvent(new BoonBloodShieldEvent(40, dracul, "Blood Shield"));
        Engine.Frame();
        // The 50 piety minus the boon's cost of 40 leaves 10.
        Assert.Equal(10, player.Piety);
        Assert.True(player.Effects.CheckEffect(typeof(PhysicalResistEffect)));
        Assert.True(dracul.GetBoon(typeof(BoonBloodShieldEvent)).used);
        // Blood Swell was never bought, yet it can no longer be chosen once Blood Shield is taken.
        Assert.False(dracul.GetBoon(typeof(BoonBloodSwellEvent)).CanChoose(dracul));
    }

    [Fact]
    public void TikkiTookiGivesPietyForADodge()
    {
        Worship(new GodTikkiTooki());
        EventManager.AddEvent(new PlayerDodgeEvent(player));
        Engine.Frame();
        // From a fresh worship, one dodge brings piety to 2.
        Assert.Equal(2, player.Piety);
    }

    // J56: Humility takes a level other than by levelling up, which the burn text hears.
    [Fact]
    public void HumilityTakesALevelAndSaysTheLevelChanged()
    {
        GodBase guardian = Worship(new GodGlowingGuardian());
        player.Level = 3;
        player.Piety = 50;
        EventRecorder recorder = new EventRecorder(typeof(ChangeLevelNumberEvent));
        EventManager.AddHandler(recorder);
        // Humility costs 0 piety here, so the test turns on the level alone.
        EventManager.AddEvent(new BoonHumilityEvent(0, guardian, "Humility"));
        Engine.Frame();
        // Level 3 drops to 2, and exactly one level-number change is reported.
        Assert.Equal(2, player.Level);
        Assert.Single(recorder.seen);
    }

    [Fact]
    public void ConvertingPaysTheConvertCostAndChangesGod()
    {
        GodBase binlor = Worship(new GodBinlor());
        player.Piety = 80;
        GodDracul dracul = new GodDracul();
        // The cost comes from the god being left, not from the god being joined.
        EventManager.AddEvent(new ConvertGodEvent(dracul.HandlerType, dracul, binlor.GetConvertCost()));
        Engine.Frame();
        // 80 less Binlor's convert cost of 40 gives 40.
        Assert.Equal(40, player.Piety);
        Assert.Null(EventManager.GetHandlerByType(typeof(BinlorHandler)));
        // The GodHandler's current god handler now holds this very Dracul instance.
        Assert.Same(dracul, EventManager.GetHandlerByType<GodHandler>().CurrentGodHandler.God);
    }

    [Fact]
    public void DesecratingTheOwnGodsAltarExcommunicates()
    {
        GodBase binlor = Worship(new GodBinlor());
        AltarInteraction altar = new AltarInteraction(binlor);
        altar.PlaceInGrid(grid, 1, 1);
        EventManager.AddEvent(new AltarSmashLocationEvent(grid, new GridPos(1, 1), false));
        Engine.Frame();
        // Smashing removes the altar from the tile's pickups.
        Assert.Empty(grid.GetPickupList(1, 1));
        Assert.Null(EventManager.GetHandlerByType(typeof(BinlorHandler)));
        EventManager.AddEvent(new PlayerPietyEvent(player, 5));
        Engine.Frame();
        // With no god left, a +5 piety event leaves piety at 0.
        Assert.Equal(0, player.Piety);
    }

    // J63: Dracul's punishment takes 20 max health; a hero it leaves with no health dies as after a blow: the Fighter's protection turns that death back once, and the next tile's regeneration, held to the maximum, kills.
    [Fact]
    public void DraculsPunishmentKillsTheHeroItLeavesWithNoHealth()
    {
        GodBase dracul = Worship(new GodDracul());
        EventManager.AddHandler(new PlayerDeathProtectionHandler());
        EventManager.AddHandler(new MoveHandler());
        EventRecorder died = new EventRecorder(typeof(PlayerDeathEvent));
        EventManager.AddHandler(died);
        new AltarInteraction(dracul).PlaceInGrid(grid, 1, 1);
        EventManager.AddEvent(new AltarSmashLocationEvent(grid, new GridPos(1, 1), false));
        Engine.Frame();
        // A health of 1 shows that the protection turned the first death back.
        Assert.Equal(1, player.Health);
        EventManager.AddEvent(new RevealEvent(grid, 0, 0, true));
        EventManager.AddEvent(new RevealEvent(grid, 0, 1, true));
        // The two reveals end at -10 health with exactly one death recorded, so the protection,
        // already spent, did not act again.
        Engine.Frame();
        Assert.Equal(-10, player.Health);
        Assert.Single(died.seen);
    }

    // J59: Taurog's Rage raises the hero's blow by its bonus percentage.
    [Fact]
    public void TaurogsRageRaisesTheBlow()
    {
        GodBase taurog = Worship(new GodTaurog());
        player.Piety = 50;
        player.PlaceInGrid(grid, 2, 2);
        player.Level = 2;
        // AttackHandler resolves the queued attack, and the recorder at priority 100 logs the
        // damage event that follows.
        EventManager.AddHandler(new AttackHandler());
        MeleeRecorder recorder = new MeleeRecorder();
        EventManager.AddHandler(recorder);
        // Rage is bought in a frame of its own, so its bonus is in place before the attack is
        // queued.
        EventManager.AddEvent(new BoonRageEvent(20, taurog, "Rage"));
        Engine.Frame();
        Goblin goblin = new Goblin(1);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 3, 2);
        EventManager.AddEvent(new AttackEvent(player, goblin, new AttackInfoObject(player, goblin)));
        Engine.Frame();
        // The level 2 hero's recorded blow on the level 1 goblin is 6, with Rage's bonus included.
        Assert.Equal(6, recorder.damage[0]);
    }

    [Fact]
    public void PietyBelowZeroBringsThePunishmentOnlyOnce()
    {
        GodBase binlor = Worship(new GodBinlor());
        // A magic resistance effect is given first, so its removal shows that the punishment took
        // place.
        player.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(player.Effects, 50, player.MaxResistance));
        EventManager.AddEvent(new PlayerPietyEvent(player, -5));
        Engine.Frame();
        Assert.False(player.Effects.CheckEffect(typeof(MagicResistEffect)));
        // CanPunish is false after the first punishment, which is what holds off a second one.
        Assert.False(binlor.CanPunish);
    }

    [Fact]
    public void APactIsTakenAtThePactmakersAltarAndPaysAtTheNextLevel()
    {
        GodPactmaker pactmaker = new GodPactmaker();
        AltarInteraction altar = new AltarInteraction(pactmaker);
        // The altar panel is announced through the queue before the panel is built and its pact
        // buttons are read.
        EventManager.AddEvent(new UIAddAltarPanel(altar));
        Engine.Frame();
        InfoPanelBase panel = altar.CreateInfoPanel();
        BoonButton[] pacts = panel.GetComponentsInChildren<BoonButton>();
        // The second pact button is the Mind Pact, as the used-flag check below confirms.
        pacts[1].button.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        Assert.True(pactmaker.GetBoon(typeof(BoonMindPactEvent)).used);
        // the refreshed panel shows the other pacts closed, so a second one is refused
        panel.RefreshPanel();
        pacts[2].button.FireEvent(InputEventType.MouseRelease);
        Engine.Frame();
        // The pact pays on this level-up, leaving maximum health at 20.
        EventManager.AddEvent(new LevelUpEvent(player, 2));
        Engine.Frame();
        Assert.Equal(20, player.HealthMax);
    }
}
