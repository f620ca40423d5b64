/*
 * Exercises the dungeon's item and glyph rules through the event system, without loading a scene.
 * The constructor builds a small level, a player and a set of handlers. Each test then gives, uses
 * or casts items through the inventory events and asserts on health, mana, effects, enemy
 * positions and which handlers are registered. Give, Use and Cast each raise one event and then
 * run one Engine.Frame, so calls can be chained as Use(Give(item)) and results read straight
 * after. Tests that need the attack, click or move handlers add them themselves. The last test
 * instead enters a real dungeon and presses an inventory button with simulated mouse input.
 */
using UnityEngine;
using Xunit;

// Items and glyphs (J42–J53) on a 7x7 revealed floor with the player at (3, 3) and the dungeon's
// item and glyph handlers; events go through the inventory as the inventory buttons raise them.
public class ItemsTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for each test, so every test starts on a freshly
    /// built level and player.
    /// </summary>
    readonly GridLevel level;
    readonly PlayerObject player;

    public ItemsTests()
    {
        // The EventManager object is created before any handler is registered or any event is
        // raised.
        new GameObject("EventManager").AddComponent<EventManager>();
        level = GridLevel.CreateNew(7, 7, true, new Tileset("test"));
        // Every cell is made passable and given RevealLevel 2, so nothing blocks movement,
        // targeting or revealing unless a test changes a cell. The reveal test lowers single cells
        // below 2, and the wall tests set cells to Destructible or None.
        for (int i = 0; i < 7; i++)
            for (int j = 0; j < 7; j++)
            {
                level.terrain[i, j].Flags = GridFlags.Passable;
                level.terrain[i, j].RevealLevel = 2;
            }
        // The grid manager is pointed at this level, and the static player is set before
        // PlaceInGrid.
        GameManager.gridManager = new GridManager(null);
        GameManager.gridManager.SetCurrentGrid(level);
        player = new PlayerObject(new ClassFighter(), new RaceHuman(false));
        GameManager.player = player;
        // The player stands at the centre, (3, 3), so enemy positions in the tests have known
        // distances: (4, 3) is the neighbour to the right, and (0, 0) and (6, 6) are the far
        // corners.
        player.PlaceInGrid(level, 3, 3);
        // Six slots that take physical, key and dropped items, which is room for the several items
        // a single test gives.
        for (int i = 0; i < 6; i++)
            player.Inventory.AddSlot(new InventorySlot(InventoryItemType.Physical | InventoryItemType.Key | InventoryItemType.Dropped, 5));
        // Only these six handlers are registered for every test; attack, click and move handling
        // must be added inside a test before it relies on them.
        EventManager.AddHandler(new InventoryHandler());
        EventManager.AddHandler(new HealthPotionHandler());
        EventManager.AddHandler(new ManaPotionHandler());
        EventManager.AddHandler(new GlyphHandler());
        EventManager.AddHandler(new TerrainChangeHandler());
        EventManager.AddHandler(new BurnDamageHandler());
    }

    /// <summary>
    /// Builds a Goblin of the given level and runs Setup before placing it on the shared level.
    /// Tests later read its HealthMax and Health, so they compare against values the enemy reports
    /// rather than fixed numbers.
    /// </summary>
    EnemyBase Enemy(int _level, int _x, int _y)
    {
        EnemyBase enemy = new EnemyBase(_level, "Goblin", 0, 1f, 1f);
        enemy.Setup();
        enemy.PlaceInGrid(level, _x, _y);
        return enemy;
    }

    /// <summary>
    /// Raises the add event, runs one frame so the inventory takes the item, and returns the same
    /// instance. That lets the item be nested in Use or Cast, or kept to read its fields
    /// afterwards.
    /// </summary>
    T Give<T>(T _item) where T : InventoryItem
    {
        EventManager.AddEvent(new InventoryAddItemEvent(player, _item));
        Engine.Frame();
        return _item;
    }

    void Use(InventoryItem _item)
    {
        // Looks up the slot that currently holds the item, so the item must already be in the
        // inventory, normally through Give.
        EventManager.AddEvent(new InventoryTryUseItemEvent(player.Inventory.GetSlot(_item), _item));
        Engine.Frame();
    }

    void Cast(GlyphItem _glyph, int _x, int _y)
    {
        // Using the glyph comes first and the grid click second, each with its own frame; the
        // click at (_x, _y) is what picks the target.
        Use(_glyph);
        EventManager.AddEvent(new GridClickEvent(new GridPos(_x, _y)));
        Engine.Frame();
    }

    [Fact]
    public void J42_PotionsRestoreAndCure_AKegGivesThreePotions_TheAngerScrollCorrodesEveryEnemy()
    {
        // Health 2 and mana 3 are both expected to end at 10. The empty inventory shows that each
        // potion was used up, and the poison effect must be gone after the health potion.
        player.Health = 2;
        player.Mana = 3;
        player.Effects.AddEffect(typeof(PoisonPlayerEffect));
        Use(Give(new HealthPotionItem()));
        Use(Give(new ManaPotionItem()));
        Assert.Equal(10, player.Health);
        Assert.Equal(10, player.Mana);
        Assert.False(player.Effects.CheckEffect(typeof(PoisonPlayerEffect)));
        Assert.Empty(player.Inventory.GetAllItems());

        // The keg is expected to turn into one health-potion item carrying 3 charges, with no keg
        // left behind.
        Use(Give(new KegOHealthItem()));
        Assert.Equal(3, player.Inventory.GetItemByType(typeof(HealthPotionItem)).Charges);
        Assert.Null(player.Inventory.GetItemByType(typeof(KegOHealthItem)));

        // One enemy of level 1 sits in one far corner and one of level 2 in the other. Both must
        // get a CorrodedEffect with count 3, so neither level nor distance changes the scroll's
        // result.
        EnemyBase a = Enemy(1, 0, 0), b = Enemy(2, 6, 6);
        Use(Give(new AngerScrollItem()));
        Assert.Equal(3, a.Effects.GetEffectInstance(typeof(CorrodedEffect)).EffectCount);
        Assert.Equal(3, b.Effects.GetEffectInstance(typeof(CorrodedEffect)).EffectCount);
    }

    [Fact]
    public void PotionEffectsChangeTheNextHitOnlyAndThenGo()
    {
        EnemyBase enemy = Enemy(3, 4, 4);
        player.Level = 2;
        player.Mana = 6;
        Use(Give(new StrengthPotionItem()));
        Use(Give(new CrushingPotionItem()));
        // Written as 5 + 2 + 6 with player.Level 2 and Mana 6. The mana assertion that follows
        // expects all 6 mana to be spent by the two potions.
        Assert.Equal(5 + 2 + 6, player.BaseDamage);
        Assert.Equal(0, player.Mana);
        // health 29: the crushing blow takes 17 more than the hit of 5, leaving 25% after the hit
        PlayerDealMeleeDamageEvent hit = new PlayerDealMeleeDamageEvent(player, enemy, 5, true, 0f, new AttackInfoObject(player, enemy));
        EventManager.AddEvent(hit);
        Engine.Frame();
        // The handlers are expected to rewrite the event's own damage field from 5 to 22.
        // Afterwards BaseDamage is back to 5 and both the effect and its handler are gone, so the
        // boost lasts for this one hit only.
        Assert.Equal(22, hit.damage);
        Assert.Equal(12, enemy.Health);
        Assert.Equal(5, player.BaseDamage);
        Assert.False(player.Effects.CheckEffect(typeof(CrushingBlowEffect)));
        Assert.False(EventManager.HandlerExists<PlayerCrushingBlowHandler>());

        Use(Give(new DamageToManaPotionItem()));
        Use(Give(new DodgePotionItem()));
        // The first enemy hit has its last flag false and leaves mana at 0. The second has the
        // flag true and is followed by a dodge event, which yields 4 mana, the hit's damage. Both
        // effects and the dodge handler are then expected to be gone.
        EventManager.AddEvent(new EnemyDealMeleeDamageEvent(player, enemy, 4, true, 0f, false, null));
        Engine.Frame();
        Assert.Equal(0, player.Mana);
        EventManager.AddEvent(new EnemyDealMeleeDamageEvent(player, enemy, 4, true, 0f, true, null));
        EventManager.AddEvent(new PlayerDodgeEvent(player));
        Engine.Frame();
        Assert.Equal(4, player.Mana);
        Assert.False(player.Effects.CheckEffect(typeof(DamageToManaEffect)));
        Assert.False(player.Effects.CheckEffect(typeof(DodgeEffect)));
        Assert.False(EventManager.HandlerExists<DodgePotionHandler>());
    }

    [Fact]
    public void J43_EquipmentChangesStatsBothWays_AndItemHandlersReactToKills()
    {
        // With both worn, the expected stats are HealthMax 25, ManaMax 11 and BaseDamage 7. Health
        // and mana are filled to those maxima before removal.
        HeroHelmetItem helmet = Give(new HeroHelmetItem());
        HealthPendantItem pendant = Give(new HealthPendantItem());
        Assert.Equal(25, player.HealthMax);
        Assert.Equal(11, player.ManaMax);
        Assert.Equal(7, player.BaseDamage);
        player.Health = 25;
        player.Mana = 11;
        // Both removals are raised before a single frame. Afterwards Health 25 must drop to the
        // new HealthMax of 10 and Mana 11 to 10, so current values are capped when the maximum
        // falls.
        EventManager.AddEvent(new InventoryRemoveItemEvent(player, pendant));
        EventManager.AddEvent(new InventoryRemoveItemEvent(player, helmet));
        Engine.Frame();
        Assert.Equal(10, player.HealthMax);
        Assert.Equal(10, player.Health);
        Assert.Equal(10, player.Mana);
        Assert.Equal(5, player.BaseDamage);

        Give(new BalancedSwordItem());
        Give(new BlueBeadItem());
        AvatarSymbolItem_old symbol = Give(new AvatarSymbolItem_old());
        player.Mana = 0;
        EnemyBase same = Enemy(1, 0, 0), other = Enemy(2, 1, 0);
        EnemyDeathEvent sameKill = new EnemyDeathEvent(player, same);
        EnemyDeathEvent otherKill = new EnemyDeathEvent(player, other);
        // Simulated events are read straight away without running a frame. The level 1 enemy
        // predicts 2 experience and the level 2 enemy predicts 0.
        EventManager.AddSimulatedEvent(sameKill);
        EventManager.AddSimulatedEvent(otherKill);
        Assert.Equal(2, sameKill.predictedExperience);
        Assert.Equal(0, otherKill.predictedExperience);
        // The real deaths then run in one frame: mana rises from 0 to 2, and the old avatar symbol
        // is expected to hold damageCharges 20 and ConversionValue 10.
        EventManager.AddEvent(new EnemyDeathEvent(player, same));
        EventManager.AddEvent(new EnemyDeathEvent(player, other));
        Engine.Frame();
        Assert.Equal(2, player.Mana);
        Assert.Equal(20, symbol.damageCharges);
        Assert.Equal(10, symbol.ConversionValue);
    }

    [Fact]
    public void J44_HealRestoresLevelTimesFourAndCuresPoison()
    {
        // Level 2 with the heal expected to add 4 × 2 = 8, taking health from 5 to 13 below the
        // HealthMax of 30. The glyph must also cure poison.
        player.Level = 2;
        player.HealthMax = 30;
        player.Health = 5;
        player.Effects.AddEffect(typeof(PoisonPlayerEffect));
        Use(Give(new HealGlyph()));
        Assert.Equal(13, player.Health);
        Assert.Equal(5, player.Mana);
        Assert.False(player.Effects.CheckEffect(typeof(PoisonPlayerEffect)));
    }

    [Fact]
    public void J45_MightStrengthensOnlyTheNextAttack()
    {
        EnemyBase enemy = Enemy(1, 4, 4);
        Use(Give(new MightGlyph()));
        // A freshly built AttackInfoObject already reads 50 bonus damage while the effect is
        // active. One melee hit then clears both the percentage and the effect.
        Assert.Equal(50, new AttackInfoObject(player, enemy).playerBonusDamage);
        Assert.Equal(8, player.Mana);
        EventManager.AddEvent(new PlayerDealMeleeDamageEvent(player, enemy, 7, true, 0f, null));
        Engine.Frame();
        Assert.Equal(0, player.BonusDamagePercentage);
        Assert.False(player.Effects.CheckEffect(typeof(MightEffect)));
    }

    [Fact]
    public void J46_PoisonStopsTheEnemysRegeneration()
    {
        EnemyBase enemy = Enemy(3, 5, 5);
        // The enemy is hurt by 6 before poisoning. The reveal event afterwards must leave it at
        // HealthMax − 6, so a revealed block gives a poisoned enemy no health back.
        enemy.TakeDamage(6, false);
        Cast(Give(new PoisonGlyph()), 5, 5);
        Assert.True(enemy.Effects.CheckEffect(typeof(PoisonEnemyEffect)));
        EventManager.AddEvent(new RevealEvent(level, 0, 0, true));
        Engine.Frame();
        Assert.Equal(enemy.HealthMax - 6, enemy.Health);
        Assert.Equal(5, player.Mana);
    }

    [Fact]
    public void J47_PetrifyTurnsAnEnemyIntoAWallButNotABoss()
    {
        EnemyBase enemy = Enemy(2, 4, 3);
        // The petrified enemy is removed from the grid and its cell becomes a wall.
        Cast(Give(new PetrifyGlyph()), 4, 3);
        Assert.Null(level.GetEnemy(4, 3));
        Assert.True(level.IsWall(4, 3));
        Assert.Equal(5, player.Mana);

        // A boss is built directly as EnemyBoss. Mana is still 5 after the second cast, so a cast
        // on a boss changes nothing and charges no mana.
        EnemyBase boss = new EnemyBoss(2, "Goblin", 0, 1f, 1f);
        boss.Setup();
        boss.PlaceInGrid(level, 2, 2);
        Cast(Give(new PetrifyGlyph()), 2, 2);
        Assert.Same(boss, level.GetEnemy(2, 2));
        Assert.Equal(5, player.Mana);
    }

    // J47, J65: with a stack of petrify experience (the Knowledge Grove's reply), a petrified enemy gives its level twice over.
    [Fact]
    public void APetrifiedEnemyGivesExperienceRaisedByItsStacks()
    {
        EventManager.AddHandler(new AttackHandler());
        // One stack of PetrifyExperienceEffect is added by hand. The level 2 enemy then gives 4
        // experience, its level taken twice.
        player.Effects.AddEffectInstance(typeof(PetrifyExperienceEffect), new PetrifyExperienceEffect(player.Effects, 1));
        Enemy(2, 4, 3);
        Cast(Give(new PetrifyGlyph()), 4, 3);
        Assert.Equal(4, player.Experience);
    }

    // J43: a Battle Mage's blow meets the enemy's magic resistance, not its physical; the Pierce Wand lets a fireball past its magic resistance.
    [Fact]
    public void AMagicBlowMeetsMagicResistance_AndSpellPierceLetsAFireballPass()
    {
        player.Level = 2;
        EventManager.AddHandler(new AttackHandler());
        MeleeRecorder recorder = new MeleeRecorder();
        EventManager.AddHandler(recorder);
        Give(new BattleMageItem());
        EnemyBase enemy = Enemy(1, 4, 3);
        // The enemy resists 50 physical and 40 magic. With BattleMageItem the recorded melee
        // damage must be 3, the result under magic resistance.
        enemy.Effects.AddEffectInstance(typeof(PhysicalResistEffect), new PhysicalResistEffect(enemy.Effects, 50, 100));
        enemy.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(enemy.Effects, 40, 100));
        EventManager.AddEvent(new AttackEvent(player, enemy, new AttackInfoObject(player, enemy)));
        Engine.Frame();
        Assert.Equal(3, recorder.damage[0]);

        EnemyBase warded = Enemy(3, 0, 3);
        // This enemy gets 50 magic resistance, yet with PierceWandItem it still takes 8. That is
        // the same loss as in the fireball test below, where the target has no resistance at all.
        warded.Effects.AddEffectInstance(typeof(MagicResistEffect), new MagicResistEffect(warded.Effects, 50, 100));
        Give(new PierceWandItem());
        EventManager.AddHandler(new ClickHandler());
        Use(Give(new FireballGlyph()));
        EventManager.AddEvent(new GridClickEvent(new GridPos(0, 3)));
        Engine.Frame();
        Assert.Equal(warded.HealthMax - 8, warded.Health);
    }

    // J43: the Namtar Ward turns a killing blow back once, leaving 1 health.
    [Fact]
    public void TheNamtarWardLeavesOneHealthAfterAKillingBlow()
    {
        EventManager.AddHandler(new AttackHandler());
        Give(new NamtarWardItem());
        // At 1 health the counter-attack from a level 3 enemy must leave the player at 1. The
        // protection handler is then expected to be unregistered, so the ward works only once.
        player.Health = 1;
        EnemyBase enemy = Enemy(3, 4, 3);
        EventManager.AddEvent(new AttackEvent(player, enemy, new AttackInfoObject(player, enemy)));
        Engine.Frame();
        Assert.Equal(1, player.Health);
        Assert.Null(EventManager.GetHandlerByType(typeof(PlayerDeathProtectionHandler)));
    }

    // J43: the Troll Heart's hero regenerates twice as fast on each revealed block.
    [Fact]
    public void TheTrollHeartsHeroRegeneratesFaster()
    {
        EventManager.AddHandler(new MoveHandler());
        player.Level = 3;
        player.HealthMax = 40;
        player.Health = 1;
        // The first reveal measures normal regeneration at level 3 from 1 health. After
        // TrollHeartItem is given, health is reset to 1 and a second block is revealed; the gain
        // must be exactly twice the first.
        EventManager.AddEvent(new RevealEvent(level, 0, 0, true));
        Engine.Frame();
        int regen = player.Health - 1;
        Give(new TrollHeartItem());
        player.Health = 1;
        EventManager.AddEvent(new RevealEvent(level, 0, 1, true));
        Engine.Frame();
        Assert.Equal(1 + 2 * regen, player.Health);
    }

    [Fact]
    public void J48_KnockBackPushesTheEnemyAwayAndHurtsItAgainstAWall()
    {
        EnemyBase enemy = Enemy(3, 4, 3);
        KnockBackGlyph glyph = Give(new KnockBackGlyph());
        player.Mana = 10;
        // The first cast pushes the enemy from (4, 3) to (5, 3) with no damage, because (6, 3) is
        // still open floor.
        Cast(glyph, 4, 3);
        Assert.Same(enemy, level.GetEnemy(5, 3));
        Assert.Equal(enemy.HealthMax, enemy.Health);
        // With (6, 3) made Destructible, the second cast cannot move the enemy. It stays at (5,
        // 3), loses 5 health and is slowed, and the next melee hit removes the slow.
        level.terrain[6, 3].Flags = GridFlags.Destructible;
        Cast(glyph, 5, 3);
        Assert.Same(enemy, level.GetEnemy(5, 3));
        Assert.Equal(enemy.HealthMax - 5, enemy.Health);
        Assert.True(enemy.Effects.CheckEffect(typeof(SlowedEffect)));
        EventManager.AddEvent(new PlayerDealMeleeDamageEvent(player, enemy, 5, true, 0f, null));
        Engine.Frame();
        Assert.False(enemy.Effects.CheckEffect(typeof(SlowedEffect)));
    }

    [Fact]
    public void J49_SwapExchangesPlaces()
    {
        EnemyBase enemy = Enemy(1, 6, 0);
        player.Mana = 8;
        // The cast costs all 8 mana. The enemy ends on the player's old cell and the far corner is
        // left empty.
        Cast(Give(new SwapGlyph()), 6, 0);
        Assert.Equal(6, player.GridPosX);
        Assert.Equal(0, player.GridPosY);
        Assert.Same(enemy, level.GetEnemy(3, 3));
        Assert.Null(level.GetEnemy(6, 0));
        Assert.Equal(0, player.Mana);
    }

    [Fact]
    public void J50_SummonPullsTheNearestEnemyBesideThePlayer()
    {
        // The near enemy is two cells above the player. It must end within one cell on both axes
        // and still be found at its new cell, while the far enemy stays in its corner.
        EnemyBase near = Enemy(1, 3, 1), far = Enemy(1, 6, 6);
        Use(Give(new SummonGlyph()));
        Assert.True(Mathf.Abs(near.GridPosX - 3) <= 1 && Mathf.Abs(near.GridPosY - 3) <= 1);
        Assert.Same(near, level.GetEnemy(near.GridPosX, near.GridPosY));
        Assert.Same(far, level.GetEnemy(6, 6));
    }

    [Fact]
    public void J51_WallBlastRemovesTheWall_AnEdgeThatCannotBreakStays()
    {
        // The cell above the player is Destructible and the one below is None.
        level.terrain[3, 4].Flags = GridFlags.Destructible;
        level.terrain[3, 2].Flags = GridFlags.None;
        WallBlastGlyph glyph = Give(new WallBlastGlyph());
        player.Mana = 20;
        Cast(glyph, 3, 4);
        Assert.False(level.IsWall(3, 4));
        // The blast on the None cell leaves it a wall. Mana goes from 20 to 14 over two casts, so
        // 6 is spent in total across them.
        Cast(glyph, 3, 2);
        Assert.True(level.IsWall(3, 2));
        Assert.Equal(14, player.Mana);
    }

    [Fact]
    public void J52_RevealUncoversTheMap()
    {
        // One cell has RevealLevel 0 and one has RevealLevel 1; both must count as revealed after
        // the glyph.
        level.terrain[0, 6].RevealLevel = 0;
        level.terrain[6, 0].RevealLevel = 1;
        Use(Give(new RevealGlyph()));
        Assert.True(level.IsRevealed(0, 6));
        Assert.True(level.IsRevealed(6, 0));
        Assert.Equal(8, player.Mana);
    }

    [Fact]
    public void J53_FireballAimedInPlaceOfTheClickHandlerDealsSpellDamageAndBurns()
    {
        player.Level = 2;
        EnemyBase enemy = Enemy(3, 0, 3);
        EventManager.AddHandler(new ClickHandler());
        // Using the fireball unregisters the ClickHandler until the aimed click is made, and the
        // handler is registered again after it. The level 3 enemy loses 8 health, burns, and mana
        // ends at 4.
        Use(Give(new FireballGlyph()));
        Assert.False(EventManager.HandlerExists<ClickHandler>());
        EventManager.AddEvent(new GridClickEvent(new GridPos(0, 3)));
        Engine.Frame();
        Assert.True(EventManager.HandlerExists<ClickHandler>());
        Assert.Equal(enemy.HealthMax - 8, enemy.Health);
        Assert.True(enemy.Effects.CheckEffect(typeof(BurningEffect)));
        Assert.Equal(4, player.Mana);
    }

    [Fact]
    public void TooLittleManaCastsNothingAndSpendsNothing()
    {
        EnemyBase enemy = Enemy(2, 4, 3);
        // With 4 mana both glyphs fail. The enemy stays, health stays at 1 and mana stays at 4, so
        // a failed cast neither acts nor charges.
        player.Mana = 4;
        Cast(Give(new PetrifyGlyph()), 4, 3);
        player.Health = 1;
        Use(Give(new HealGlyph()));
        Assert.Same(enemy, level.GetEnemy(4, 3));
        Assert.Equal(1, player.Health);
        Assert.Equal(4, player.Mana);
    }
    // The dungeon's inventory as the player meets it: the pointer rests on the potion's button (its
    // hover look hides the sprite that carries the collider) and then clicks, and the potion is drunk.
    [Fact]
    public void AHoveredInventoryButtonStillTakesItsClick()
    {
        DungeonTests.Enter(typeof(StartingDungeon01));
        EventManager.AddEvent(new InventoryAddItemEvent(GameManager.player, new HealthPotionItem()));
        GameManager.player.Health = 1;
        Engine.Frame();
        GameObject button = Engine.objects.Find(go => go.GetComponent<InventoryItemButton>() != null && go.GetComponent<InventoryItemButton>().InventorySlot.GetItem() is HealthPotionItem);
        // The mouse is placed over the potion button's screen position before any press. That way
        // the hover state is already showing when the button goes down.
        Input.mouse = Camera.main.WorldToScreenPoint(button.transform.position);
        for (int frame = 0; frame < 5; frame++)
        {
            // Five frames with the button held only on frame 2. Input.EndFrame closes each frame's
            // input, and the potion must have restored health to HealthMax.
            Input.SetButton(0, frame == 2);
            Engine.Frame();
            Input.EndFrame();
        }
        Assert.Equal(GameManager.player.HealthMax, GameManager.player.Health);
    }
}
