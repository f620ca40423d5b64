/*
 * Checks hero classes, enemy traits, terrain changes and the live-fire tutorial on a 6×6 level
 * built directly. Each test makes its hero with the Hero helper, which sets the global player,
 * places it at (2,2) and runs the class setup; the test then adds only the handlers its scenario
 * needs. Two small handlers record what passes through the queue: one keeps melee damage amounts
 * and the other keeps whole events of chosen types. Both sit at priority 100, so they run after
 * handlers with lower numbers. Results are read from the grid, the hero's stats and effects, or
 * the recorded events once Engine.Frame has run.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Notes the melee damage the attack handlers deal.
public class MeleeRecorder : GameEventHandler
{
    public readonly List<int> damage = new List<int>();

    public MeleeRecorder() : base(100)
    {
        // Registered only for melee damage events, which reach the typed overload below.
        typeList.Add(typeof(PlayerDealMeleeDamageEvent));
    }

    public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
    {
        damage.Add(_event.damage);
    }
}

// Notes the events of the types it is given.
public class EventRecorder : GameEventHandler
{
    public readonly List<GameEvent> seen = new List<GameEvent>();

    /// <summary>
    /// Takes any number of event types; its single overload takes the base GameEvent, so every
    /// listed type lands there.
    /// </summary>
    public EventRecorder(params System.Type[] _types) : base(100)
    {
        typeList.AddRange(_types);
    }

    public virtual void ProcessGameEvent(GameEvent _event)
    {
        seen.Add(_event);
    }
}

// Classes, enemy effects, terrain and the live-fire tutorial (J54-J57), on a level built directly.
public class HeroesTests
{
    readonly GridLevel grid;

    public HeroesTests()
    {
        new GameObject("EventManager").AddComponent<EventManager>();
        // This level gets a named tileset rather than none.
        grid = GridLevel.CreateNew(6, 6, true, new Tileset("Test"));
        GameManager.gridManager = new GridManager(null);
        GameManager.gridManager.SetCurrentGrid(grid);
    }

    PlayerObject Hero(PlayerClass _class)
    {
        PlayerObject player = new PlayerObject(_class, new RaceHuman(false));
        // The player is made global before class setup, so handlers added in Setup find this hero.
        GameManager.player = player;
        player.PlaceInGrid(grid, 2, 2);
        // Calling Hero a second time replaces the global player with the new hero.
        _class.Setup(player);
        return player;
    }

    [Fact]
    public void EachClassAddsItsRules()
    {
        PlayerObject bloodmage = Hero(new ClassBloodMage());
        // Mana regeneration is set to 0 so that the blood pickup is the only source of a mana
        // gain.
        bloodmage.Mana = 5;
        bloodmage.ManaRegen = 0;
        EventManager.AddHandler(new AttackHandler());
        EventManager.AddHandler(new MoveHandler());
        grid.SetGridFlags(new GridPos(3, 2), GridFlags.Passable);
        Goblin goblin = new Goblin(1);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 3, 2);
        // Killing the goblin through TakeDamage leads, in the next frame, to a blood pickup on its
        // tile.
        goblin.TakeDamage(goblin.Health);
        Engine.Frame();
        Assert.IsType<BloodPickup>(grid.GetPickupList(3, 2)[0]);
        EventManager.AddEvent(new MoveEvent(3, 2, true));
        Engine.Frame();
        // Stepping onto (3,2), made passable above, collects the pickup: mana goes from 5 to 6 and
        // the tile empties.
        Assert.Equal(6, bloodmage.Mana);
        Assert.Empty(grid.GetPickupList(3, 2));

        PlayerObject chemist = Hero(new ClassTransmuter());
        EventManager.AddEvent(new QuaffHealthPotionEvent(chemist, 1));
        Engine.Frame();
        // One health potion leaves the Transmuter with 2 health regeneration and no mana
        // regeneration.
        Assert.Equal(2f, chemist.HealthRegen);
        Assert.Equal(0, chemist.ManaRegen);
    }

    [Fact]
    public void TheAssassinReplacesTheAttackAndKillsALowerLevelFoeOutright()
    {
        // AttackHandler is added before the assassin exists; the class setup then puts an
        // AssassinAttackHandler in its place, which is found under the AttackHandler type.
        EventManager.AddHandler(new AttackHandler());
        MeleeRecorder recorder = new MeleeRecorder();
        EventManager.AddHandler(recorder);
        PlayerObject assassin = Hero(new ClassAssassin());
        assassin.Level = 3;
        Assert.IsType<AssassinAttackHandler>(EventManager.GetHandlerByType(typeof(AttackHandler)));
        Goblin goblin = new Goblin(2);
        goblin.Setup();
        goblin.Effects.AddEffect(typeof(DeathProtectionEffect));
        EventManager.AddEvent(new AttackEvent(assassin, goblin, new AttackInfoObject(assassin, goblin)));
        Engine.Frame();
        // A level 3 assassin against a level 2 goblin deals the goblin's full maximum health in
        // one recorded blow.
        Assert.Equal(new[] { goblin.HealthMax }, recorder.damage);
        // The goblin's death protection does not survive that blow.
        Assert.False(goblin.Effects.CheckEffect(typeof(DeathProtectionEffect)));
    }

    // J38: a kill gives the enemy's level in XP and, for an enemy above the player, its level again per level between as bonus (the score screen's bonus XP).
    [Fact]
    public void AKillAboveThePlayersLevelGivesBonusExperience()
    {
        PlayerObject player = Hero(new ClassFighter());
        EventManager.AddHandler(new AttackHandler());
        EventRecorder recorder = new EventRecorder(typeof(ExperienceEvent));
        EventManager.AddHandler(recorder);
        Goblin goblin = new Goblin(3);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 3, 2);
        goblin.TakeDamage(goblin.Health);
        Engine.Frame();
        // The first recorded experience event splits the kill into base and bonus parts.
        ExperienceEvent xp = (ExperienceEvent)recorder.seen[0];
        Assert.Equal((9, 6), (xp.experience, xp.bonusExperience));
        // The 15 experience in all takes the hero to level 2 with 4 left over.
        Assert.Equal((2, 4), (player.Level, player.Experience));
    }

    // J54: the Vampire's blow that hurts heals it by its life steal; one that deals nothing does not.
    [Fact]
    public void TheVampiresBlowHealsIt()
    {
        PlayerObject vampire = Hero(new ClassVampire());
        // Health starts at 5, below the maximum, so that a heal can show.
        vampire.Health = 5;
        EventManager.AddHandler(new AttackHandler());
        Goblin goblin = new Goblin(3);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 3, 2);
        EventManager.AddEvent(new PlayerDealMeleeDamageEvent(vampire, goblin, 2, false, 0f, new AttackInfoObject(vampire, goblin)));
        Engine.Frame();
        // The 2-damage blow heals 1, taking health from 5 to 6.
        Assert.Equal(6, vampire.Health);
        EventManager.AddEvent(new PlayerDealMeleeDamageEvent(vampire, goblin, 0, false, 0f, new AttackInfoObject(vampire, goblin)));
        Engine.Frame();
        // A blow that deals 0 leaves health unchanged.
        Assert.Equal(6, vampire.Health);
    }

    // J65: learning (the Knowledge Grove's reply, Tikki Tooki's boon) gives a kill's level again as bonus experience.
    [Fact]
    public void AKillWhileLearningGivesMoreExperience()
    {
        PlayerObject player = Hero(new ClassFighter());
        player.Effects.AddEffect(typeof(LearningEffect));
        EventManager.AddHandler(new AttackHandler());
        Goblin goblin = new Goblin(1);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 3, 2);
        goblin.TakeDamage(goblin.Health);
        Engine.Frame();
        // A level 1 goblin killed while the hero is learning gives 2 experience.
        Assert.Equal(2, player.Experience);
    }

    [Fact]
    public void AnEnemyRegeneratesPerRevealedTileLessWhenBurningAndNotWhenPoisoned()
    {
        Hero(new ClassFighter());
        Goblin goblin = new Goblin(3);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 4, 4);
        // The goblin takes 10 damage before burning starts, leaving room to regenerate.
        goblin.TakeDamage(10, false);
        goblin.Effects.AddEffect(typeof(BurningEffect));
        EventManager.AddEvent(new RevealEvent(grid, 0, 0, true));
        Engine.Frame();
        // One reveal while burning restores 2 of the 10 lost.
        Assert.Equal(goblin.HealthMax - 8, goblin.Health);
        // The poison handler takes over the goblin's own regeneration handler; from here on a
        // reveal restores nothing, and the goblin carries the poison effect.
        EventManager.AddHandler(new EnemyPoisonHandler(goblin, goblin.RegenHandler));
        EventManager.AddEvent(new RevealEvent(grid, 0, 1, true));
        Engine.Frame();
        Assert.Equal(goblin.HealthMax - 8, goblin.Health);
        Assert.True(goblin.Effects.CheckEffect(typeof(PoisonEnemyEffect)));
    }

    [Fact]
    public void EnemiesPoisonCorrodeReviveAndBlinkAsTheirTraitsSay()
    {
        PlayerObject player = Hero(new ClassFighter());
        // 200 health keeps the hero standing through the three fights below.
        player.HealthMax = player.Health = 200;
        // Every tile is made passable, so no wall blocks moves or blinks.
        for (int i = 0; i < 6; i++)
            for (int j = 0; j < 6; j++)
                grid.SetGridFlags(new GridPos(i, j), GridFlags.Passable);
        EventManager.AddHandler(new AttackHandler());
        EventManager.AddHandler(new EnemyAbilityHandler());
        EventManager.AddHandler(new PlayerCorrosionHandler());
        EventManager.AddHandler(new MoveHandler());
        EventManager.AddHandler(new PlayerAntidoteHandler());
        EnemyBase[] foes = { new Serpent(3), new GooBlob(3), new Serpent(3) };
        foreach (EnemyBase foe in foes)
        {
            foe.Setup();
            foe.PlaceInGrid(grid, 3, 2);
            EventManager.AddEvent(new AttackEvent(player, foe, new AttackInfoObject(player, foe)));
            Engine.Frame();
            // Each foe is taken off (3,2) before the next one is placed there.
            grid.RemoveEnemy(3, 2);
        }
        // The one-time poison immunity is spent, yet both poison and corrosion are on the hero.
        Assert.False(player.Effects.CheckEffect(typeof(ImmunePoisonEffect_once)));
        Assert.True(player.Effects.CheckEffect(typeof(PoisonPlayerEffect)));
        Assert.True(player.Effects.CheckEffect(typeof(CorrodedEffect)));
        int health = player.Health;
        EventManager.AddEvent(new RevealEvent(grid, 0, 0, true));
        Engine.Frame();
        // With poison and corrosion on, a reveal restores no health.
        Assert.Equal(health, player.Health);

        Zombie zombie = new Zombie(1);
        zombie.Setup();
        zombie.PlaceInGrid(grid, 4, 4);
        zombie.TakeDamage(zombie.HealthMax);
        Engine.Frame();
        // The first death brings the zombie back at full health.
        Assert.Equal(zombie.HealthMax, zombie.Health);
        zombie.TakeDamage(zombie.HealthMax);
        Engine.Frame();
        // The second death removes it from the grid.
        Assert.False(grid.IsEnemy(4, 4));

        Wraith wraith = new Wraith(3);
        wraith.Setup();
        wraith.PlaceInGrid(grid, 3, 3);
        EventManager.AddEvent(new PlayerDealMeleeDamageEvent(player, wraith, 1, false, 0f, new AttackInfoObject(player, wraith)));
        Engine.Frame();
        // A 1-damage hit moves the wraith off (3,3), and the grid holds the same wraith at its new
        // position.
        Assert.False(grid.IsEnemy(3, 3));
        Assert.Same(wraith, grid.GetEnemy(wraith.GridPosX, wraith.GridPosY));
    }

    [Fact]
    public void TerrainEventsChangeTheGridAndAPetrifiedEnemyIsAWall()
    {
        PlayerObject player = Hero(new ClassFighter());
        EventManager.AddHandler(new TerrainChangeHandler());
        grid.SetGridFlags(new GridPos(1, 1), GridFlags.Passable);
        Goblin goblin = new Goblin(1);
        goblin.Setup();
        goblin.PlaceInGrid(grid, 1, 1);
        EventManager.AddEvent(new WallRemoveEvent(grid, new GridPos(0, 0)));
        EventManager.AddEvent(new EnemyPetrifyEvent(player, goblin));
        // Both terrain events run in the same frame.
        Engine.Frame();
        Assert.False(grid.IsWall(0, 0));
        Assert.True(grid.IsWall(1, 1));
        // The petrified goblin's tile becomes a wall with a petrified sprite number set.
        Assert.NotEqual(-1, grid.terrain[1, 1].PetrifiedSpriteNumber);
        // The tile at (0,1), beside the removed wall, ends without the Dirty flag.
        Assert.Equal(0, (int)(grid.terrain[0, 1].Flags & GridFlags.Dirty));
    }

    [Fact]
    public void TheLiveFireTutorialShowsItsHandsAndOffersARetryOnDeath()
    {
        Hero(new ClassThief());
        EventManager.AddHandler(new PlayerDeathHandler());
        new TutorialDungeonLiveFire().AddEncounter(grid);
        // Adding the encounter removes the ordinary death handler.
        Assert.Null(EventManager.GetHandlerByType(typeof(PlayerDeathHandler)));
        EventManager.AddHandler(new AttackHandler());
        EventManager.AddEvent(new MoveEvent(2, 2, false));
        Engine.Frame();
        // After the move, the hero is left at 1 health.
        Assert.Equal(1, GameManager.player.Health);
        EventManager.AddEvent(new AdvisorHandDungeonEvent(new GridPos(3, 3), AdvisorHandAppearanceEnum.left));
        EventManager.AddEvent(new GlowSpawnEvent(grid, new GridPos(3, 3), true));
        Engine.Frame();
        // An advisor hand event with a position shows the panel, and the one with no arguments
        // below takes it away.
        Assert.NotNull(GameObject.Find("AdvisorHandDungeonPanel"));
        // The glow spawn puts a glow-over-fog pickup first in the list at (3,3).
        Assert.IsType<GlowOverFogPickup>(grid.GetPickupList(3, 3)[0]);
        EventManager.AddEvent(new AdvisorHandDungeonEvent());
        Engine.Frame();
        Assert.Null(GameObject.Find("AdvisorHandDungeonPanel"));

        // The popup is recorded first and the scene switch second, which is what seen[0] and
        // seen[1] below rely on.
        EventRecorder recorder = new EventRecorder(typeof(UIRegisterPopupPanelEvent), typeof(SwitchSceneEvent));
        EventManager.AddHandler(recorder);
        EventManager.AddEvent(new PlayerDeathEvent(GameManager.player));
        Engine.Frame();
        // The retry button is found by its localized label among the popup's paper buttons.
        PaperTextButton retry = System.Array.Find(((UIRegisterPopupPanelEvent)recorder.seen[0]).panel.GetComponentsInChildren<PaperTextButton>(),
            _button => _button.Text == TextManager.getTextManager().GetText("System_Button_Retry"));
        retry.FireEvent(InputEventType.MouseClick);
        Engine.Frame();
        // Retrying switches to the gameplay scene.
        Assert.Equal("GameplayScene", ((SwitchSceneEvent)recorder.seen[1]).sceneName);
    }
}
