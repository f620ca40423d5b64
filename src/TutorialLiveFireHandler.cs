/*
 * Scripts the live-fire tutorial dungeon by reacting to gameplay and UI events. Moves, reveals,
 * kills, level-ups and item and mana actions place glow markers on the grid, move the advisor hand
 * pointer and set item drawer states. Progress lives in boolean flags, most of which make a step
 * fire once, and in deathMessage, which picks the hint shown on death. Several steps run only in
 * touch mode, and every tutorial coordinate passes through flipDungeon. The handler also removes
 * the PlayerDeathHandler and shows its own retry popup on death.
 */
using System.Collections.Generic;

public class TutorialLiveFireHandler : GameEventHandler
{
    bool spawned;
    bool fireballGlow;
    bool fireballGet;
    bool fireballCast;
    bool fireballEnemyShown;
    bool fireballEnemySelected;
    bool fireballSelected;
    bool fireballEnemyKilled;
    bool dragfireballGlow;
    bool dragfireballLoaded;
    bool escapeGlow;
    bool firstkill;
    bool clearLvl2;
    /// <summary>
    /// move01 and move02 record the two scripted tiles, and move03 makes the follow-up glow fire
    /// only once.
    /// </summary>
    bool move01, move02, move03, hitbutton,firstDeathPredict;
    /// <summary>
    /// The single advisor hand on screen. Each AdvisorHandDungeonEvent destroys it before any
    /// replacement is created.
    /// </summary>
    AdvisorHandDungeonPanel myHand = null;

    /// <summary>
    /// Hint stage from 0 to 5, appended to the death hint text key. Kills raise it one step at a
    /// time, and level-ups 4 and 5 set it directly.
    /// </summary>
    int deathMessage;

    public TutorialLiveFireHandler() : base(5)
    {
        typeList.Add(typeof(MoveEvent));
        typeList.Add(typeof(RevealEvent));
        typeList.Add(typeof(EnemyDeathEvent));
        typeList.Add(typeof(DungeonVictoryEvent));
        typeList.Add(typeof(SelectEnemyAtPosEvent));
        typeList.Add(typeof(LevelUpEvent));
        typeList.Add(typeof(InventoryAddItemEvent));
        typeList.Add(typeof(SpendManaEvent));
        typeList.Add(typeof(PlayerConvertBonusEvent));
        typeList.Add(typeof(LoadFireballGlyphEvent));
        typeList.Add(typeof(GridRightClickEvent));
        typeList.Add(typeof(InventoryBeginClickItemEvent));
        typeList.Add(typeof(PlayerDeathEvent));
        typeList.Add(typeof(SetDungeonEvent));
        typeList.Add(typeof(UIProcessAttackInfoEvent));
        typeList.Add(typeof(AdvisorHandDungeonEvent));
        typeList.Add(typeof(SetEnemyPanelActionEvent));
        typeList.Add(typeof(InventoryShowItemInfoEvent));
        typeList.Add(typeof(UIAddEnemyTrophyPanel));
        typeList.Add(typeof(GlowSpawnEvent));

        simulatedTypeList.Add(typeof(EnemyDealMeleeDamageEvent));
    }

    public override void PreAdditionHook()
    {
        // The base hook runs first. Then the PlayerDeathHandler registered at that point is
        // removed, leaving death to the retry popup built below.
        base.PreAdditionHook();

        GameEventHandler copy = EventManager.GetHandlerByType(typeof(PlayerDeathHandler));
        EventManager.RemoveHandler(copy);
    }

    public virtual void ProcessGameEvent(MoveEvent _event)
    {
        // TUTORIAL 1-3
        if (!spawned)
        {
            EventManager.AddEvent(new SetItemDrawerTutorialStateEvent(ItemDrawerPanel.TutorialState.Hidden));

            // Dealing HealthMax - 1 leaves a full-health player at 1 health; for example, a
            // maximum of 10 takes 9.
            EventManager.AddEventAtEndOfQueue(new PlayerNonCombatDamageEvent(GameManager.player, GameManager.player.HealthMax - 1, false));

            EventManager.AddEvent(new AudioWallBreakEvent(0.1f, true));
            // Set after the three events so this opening runs on the first move only.
            spawned = true;
        }

        // TUTORIAL 1-4
        if (_event.xGridPos == flipDungeon(10) && _event.yGridPos == 8)
        {
            // The player must step on both (10,8) and (10,10), in either order, before the glow at
            // (11,8) appears.
            move01 = true;
        }

        if (_event.xGridPos == flipDungeon(10) && _event.yGridPos == 10)
        {
            move02 = true;
        }

        if (move01 && move02 && !move03)
        {
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(11), 8), true));
            EventManager.AddEvent(new AdvisorHandDungeonEvent(new GridPos(flipDungeon(11), 8), AdvisorHandAppearanceEnum.right, false));
            move03 = true;
        }

        // In touch mode, the steps below only add hand prompts and glows; mouse mode skips all of
        // them.
        if (Controls.TouchMode)
        {
            // TUTORIAL 1-5
            if (_event.xGridPos == flipDungeon(12) && _event.yGridPos == 7)
            {
                EventManager.AddEvent(new AdvisorHandDungeonEvent());
            }

            // TUTORIAL 1-6
            if (_event.xGridPos == flipDungeon(17) && _event.yGridPos == 7)
            {
                EventManager.AddEvent(new AdvisorHandDungeonEvent());
            }

            // TUTORIAL 1-7
            if (_event.xGridPos == flipDungeon(16) && _event.yGridPos == 10 && !fireballGet)
            {
                // Points the hand at a fixed position while the glyph at (16,10) is still
                // unpicked. fireballGet is set once a FireballGlyph enters the inventory in touch
                // mode.
                EventManager.AddEvent(new AdvisorHandDungeonEvent(new UnityEngine.Vector3(21, 3), AdvisorHandAppearanceEnum.right, true));
            }

            // TUTORIAL 1-8
            if (_event.xGridPos == flipDungeon(16) && _event.yGridPos == 12 && !fireballEnemyShown)
            {
                EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(15), 13), true));
                EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(17), 13), true));

                // Set so that the glows on targets (15,13) and (17,13) appear only on the first
                // arrival.
                fireballEnemyShown = true;
            }

            // TUTORIAL 1-9
            if (fireballEnemyKilled && !dragfireballGlow && GameManager.player.Mana >= 6)
            {
                // Runs on a move once the fireball step is done and mana reaches 6.
                // dragfireballGlow makes this a one-time prompt and unlocks the drag steps in the
                // LoadFireballGlyphEvent and InventoryShowItemInfoEvent handlers.
                GameManager.player.Inventory.AddGlowingItem(typeof(FireballGlyph));
                EventManager.AddEvent(new AdvisorHandDungeonEvent(new UnityEngine.Vector3(21, 9), AdvisorHandAppearanceEnum.right, true));
                dragfireballGlow = true;
            }

            // TUTORIAL 1-10
            if (_event.xGridPos == flipDungeon(7) && _event.yGridPos == 17)
            {
                EventManager.AddEvent(new AdvisorHandDungeonEvent());
            }
        }
    }

    public virtual void ProcessGameEvent(SelectEnemyAtPosEvent _event)
    {
        if (Controls.TouchMode)
        {
            // In touch mode, every enemy selection removes the glow on that tile and queues a hand
            // event.
            killGlow(_event.pos);
            EventManager.AddEvent(new AdvisorHandDungeonEvent());

            // TUTORIAL 1-4
            if (move03 && _event.pos == new GridPos(flipDungeon(11), 8))
            {
                // After the (11,8) prompt, selecting that enemy moves the hand to a fixed
                // position.
                EventManager.AddEvent(new AdvisorHandDungeonEvent(new UnityEngine.Vector3(20, 8.5f, 0), AdvisorHandAppearanceEnum.right, true));
            }

            // TUTORIAL 1-8
            if (_event.pos == new GridPos(flipDungeon(15), 13) || _event.pos == new GridPos(flipDungeon(17), 13))
            {
                // Selecting either fireball target clears the glows on both targets.
                killGlow(new GridPos(flipDungeon(15), 13));
                killGlow(new GridPos(flipDungeon(17), 13));
            }
        }
    }

    public virtual void ProcessGameEvent(DungeonVictoryEvent _event)
    {
        // TUTORIAL 1-12
        EventManager.AddEvent(new WallRemoveEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(3), 4)));
        // Victory opens the wall at (3,4) and marks both (3,4) and (3,8).
        EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(3), 4), true));
        EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(3), 8), true));
    }

    public virtual void ProcessGameEvent(RevealEvent _event)
    {
        // TUTORIAL 1-7
        if (!fireballGlow && _event.xGridPos == flipDungeon(16) && _event.yGridPos == 10)
        {
            // fireballGlow keeps the glow at (16,10) from being placed again on later reveals.
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(16), 10), true));
            fireballGlow = true;
        }

        // TUTORIAL 1-11
        if (!escapeGlow && _event.xGridPos == flipDungeon(8) && _event.yGridPos == 15)
        {
            // escapeGlow is shared by both reveal checks. Whichever of (8,15) or (9,18) is
            // revealed first places its glow, and the other never does.
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(8), 16), true));
            escapeGlow = true;
        }

        if (!escapeGlow && _event.xGridPos == flipDungeon(9) && _event.yGridPos == 18)
        {
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(9), 19), true));
            escapeGlow = true;
        }

        // This step has no flag, so it fires on every reveal of (7,17).
        if (_event.xGridPos == flipDungeon(7) && _event.yGridPos == 17)
        {
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(7), 17), true));
            EventManager.AddEvent(new AdvisorHandDungeonEvent(new GridPos(flipDungeon(7), 17), AdvisorHandAppearanceEnum.left, false));
        }

        if (_event.xGridPos == flipDungeon(15) && _event.yGridPos == 13 && Controls.MouseMode)
        {
            // In mouse mode, the glyph lights up when target (15,13) is revealed. Touch mode
            // lights it after the mana check in the move handler instead.
            GameManager.player.Inventory.AddGlowingItem(typeof(FireballGlyph));
            EventManager.AddEvent(new UIRefreshTabPanelsEvent());
        }
    }

    public virtual void ProcessGameEvent(EnemyDeathEvent _event)
    {
        // TUTORIAL 1-10
        if (!firstkill)
        {
            // Through firstkill, the first enemy death of any type prompts toward (12,7) and
            // clears the earlier glow at (11,8).
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(12), 7), true));
            EventManager.AddEvent(new AdvisorHandDungeonEvent(new GridPos(flipDungeon(12), 7), AdvisorHandAppearanceEnum.right, false));
            killGlow(new GridPos(flipDungeon(11), 8));
            firstkill = true;
        }

        // TUTORIAL 1-12
        if(deathMessage == 2 && _event.enemy.GetType() == typeof(TutorialGooLiveFire))
        {
            // Stages are checked from 2 down to 0, so one death moves deathMessage by at most one
            // step. At stage 2, a TutorialGooLiveFire kill also restores the item drawer.
            deathMessage = 3;
            EventManager.AddEvent(new SetItemDrawerTutorialStateEvent(ItemDrawerPanel.TutorialState.None));
        }
        // Any enemy above level 1 counts here, so a level-2 kill at stage 1 gives stage 2. Stage 0
        // needs only any kill.
        if(deathMessage == 1 && _event.enemy.Level > 1)
        {
            deathMessage = 2;
        }
        if(deathMessage == 0)
        {
            deathMessage = 1;
        }

        // TUTORIAL 1-14
        if(!clearLvl2 && _event.enemy.Level == 2)
        {
            // The first level-2 kill prompts toward (17,7) and removes the (16,6) glow placed at
            // player level 2. It also sets clearLvl2, which ends the attack button hints.
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(17), 7), true));
            EventManager.AddEvent(new AdvisorHandDungeonEvent(new GridPos(flipDungeon(17), 7), AdvisorHandAppearanceEnum.right, false));
            killGlow(new GridPos(flipDungeon(16), 6));

            clearLvl2 = true;
        }

        // TUTORIAL 1-9
        if (Controls.TouchMode && fireballEnemyKilled)
        {
            // In touch mode, once fireballEnemyKilled is set, each kill turns off the enemy panel
            // button glow.
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(false));
        }
    }

    public virtual void ProcessGameEvent(LevelUpEvent _event)
    {
        // TUTORIAL 1-13
        if (_event.level == 5)
        {
            // Levels 4 and 5 overwrite deathMessage directly, whatever stage the kills reached.
            // Level 5 also marks (3,8).
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(3), 8), true));
            deathMessage = 5;
        }

        if (_event.level == 4)
        {
            deathMessage = 4;
        }

        if (_event.level == 2)
        {
            // Reaching level 2 points at (16,6), whose glow the first level-2 kill removes.
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(16), 6), true));
            EventManager.AddEvent(new AdvisorHandDungeonEvent(new GridPos(flipDungeon(16), 6), AdvisorHandAppearanceEnum.right, false));
        }
    }

    public virtual void ProcessGameEvent(UIProcessAttackInfoEvent _event)
    {
        // TUTORIAL 1-14
        if (!clearLvl2)
        {
            // The button glows only when the player is below level 2, this is the first attack
            // (attackCount 0) and the preview leaves playerHealthEnd above 0. Otherwise the glow
            // is cleared.
            if (GameManager.player.Level < 2 && _event.attackInfo.attackCount == 0 && _event.attackInfo.playerHealthEnd > 0)
            {
                EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(true));
            }
            else
            {
                EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(false));
            }
        }
    }

    public virtual void ProcessGameEvent(InventoryAddItemEvent _event)
    {
        // TUTORIAL 1-9
        if (_event.item.GetType() == typeof(SensationStoneItem))
        {
            // The stone and the conversion bar keep glowing until a PlayerConvertBonusEvent turns
            // both off.
            GameManager.player.Inventory.AddGlowingItem(typeof(SensationStoneItem));
            GameManager.player.Inventory.SetConversionBarGlow(true);
        }

        // TUTORIAL 1-8
        if (_event.item.GetType() == typeof(FireballGlyph) && Controls.TouchMode)
        {
            // Touch mode only. Setting fireballGet stops the move-triggered hand prompt for
            // (16,10) from coming back.
            EventManager.AddEvent(new SetItemDrawerTutorialStateEvent(ItemDrawerPanel.TutorialState.Bounce));
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(true, 1));
            EventManager.AddEvent(new AdvisorHandDungeonEvent());
            fireballGet = true;
        }
    }

    public virtual void ProcessGameEvent(SpendManaEvent _event)
    {
        // TUTORIAL 1-9
        if(Controls.TouchMode && !fireballCast)
        {
            // These touch prompts need fireballCast to be false, so they run on the first mana
            // spend only. The glyph and target glow clean-up below runs on every spend.
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(true, 0));
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(false));
            EventManager.AddEvent(new SetItemDrawerTutorialStateEvent(ItemDrawerPanel.TutorialState.FireballCast));
        }

        fireballCast = true;
        GameManager.player.Inventory.RemoveGlowingItem(typeof(FireballGlyph));
        killGlow(new GridPos(flipDungeon(15), 13));
        killGlow(new GridPos(flipDungeon(17), 13));
    }

    public virtual void ProcessGameEvent(PlayerConvertBonusEvent _event)
    {
        // TUTORIAL 1-9
        EventManager.AddEvent(new SetItemDrawerTutorialStateEvent(ItemDrawerPanel.TutorialState.None));
        GameManager.player.Inventory.RemoveGlowingItem(typeof(SensationStoneItem));
        GameManager.player.Inventory.SetConversionBarGlow(false);
    }

    public virtual void ProcessGameEvent(LoadFireballGlyphEvent _event)
    {
        // TUTORIAL 1-8
        if (!fireballCast)
        {
            // Until the first mana spend, each glyph load relights both targets.
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(15), 13), true));
            EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(17), 13), true));
        }

        // TUTORIAL TOUCH 1-9
        if (Controls.TouchMode && dragfireballGlow && !dragfireballLoaded)
        {
            // On the touch load that follows the drag prompt, only targets that still hold an
            // enemy get a glow, and dragfireballLoaded makes this happen once.
            if (GameManager.gridManager.CurrentGrid.IsEnemy(flipDungeon(15), 13))
            {
                EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(15), 13), true));
            }

            if (GameManager.gridManager.CurrentGrid.IsEnemy(flipDungeon(17), 13))
            {
                EventManager.AddEvent(new GlowSpawnEvent(GameManager.gridManager.CurrentGrid, new GridPos(flipDungeon(17), 13), true));
            }

            dragfireballLoaded = true;
        }
    }

    public virtual void ProcessGameEvent(GridRightClickEvent _event)
    {
        // A right-click clears the glows on both fireball targets.
        killGlow(new GridPos(flipDungeon(15), 13));
        killGlow(new GridPos(flipDungeon(17), 13));
    }

    public virtual void ProcessGameEvent(InventoryBeginClickItemEvent _event)
    {
        if (_event.item.GetType() == typeof(SensationStoneItem))
        {
            // Casts panel 0 of the stack to PlayerInventoryPanel, so that panel must sit at index
            // 0 or the cast throws.
            PlayerInventoryPanel panel = (PlayerInventoryPanel)GameManager.interfaceManager.PanelStack.GetPanel(0);
            panel.ShowConversionGlowTrail(typeof(SensationStoneItem));
        }
    }

    public virtual void ProcessGameEvent(UIAddEnemyTrophyPanel _event)
    {
        EventManager.AddEvent(new AdvisorHandDungeonEvent(new UnityEngine.Vector3(22, 3, 0), AdvisorHandAppearanceEnum.right, true));
    }

    public virtual void ProcessGameEvent(PlayerDeathEvent _event)
    {
        List<ButtonBase> buttonList = new List<ButtonBase>();
        // Retry reloads GameplayScene. The tutorial button first sets a fresh TutorialDungeon01
        // and then switches scene, with its events added in that order.
        PaperTextButton retry = PaperTextButton.CreateNew(4, 1, TextManager.getTextManager().GetText("System_Button_Retry"), 1);
        retry.AddEvent(InputEventType.MouseClick, typeof(SwitchSceneEvent), new object[] { "GameplayScene" });
        PaperTextButton tutorial = PaperTextButton.CreateNew(6, 1, TextManager.getTextManager().GetText("Tutorial_OldTutorialButton"), 1);
        tutorial.AddEvent(InputEventType.MouseClick, typeof(SetDungeonEvent), new object[] { new TutorialDungeon01(), string.Empty, false });
        tutorial.AddEvent(InputEventType.MouseClick, typeof(SwitchSceneEvent), new object[] { "GameplayScene" });
        buttonList.Add(tutorial);

        // Added after the tutorial button, so the list holds the tutorial button first and then
        // retry.
        buttonList.Add(retry);

        string path = "textures/Portraits/";
        path += GameManager.player.Race.PortraitName + "/";
        // The path is the portrait folder plus the race and class portrait names. For example,
        // race A and class B give textures/Portraits/A/B.
        path += GameManager.player.Class.PortraitName;

        SpriteBase classFace = SpriteLoader.GetSpriteLoader().CreateSprite(path, new UnityEngine.Vector4(0, 0, 128, 128), 2, 2);

        // The key ends in the hint stage: stage 3 builds Tutorial_LiveFireDeath_Hint03.
        string message = TextManager.getTextManager().GetText("Tutorial_LiveFireDeath_Hint0" + deathMessage);
        // Adding 0.5 centers the bubble on the player's cell, and the grid's world position then
        // offsets it.
        UnityEngine.Vector2 pos = new UnityEngine.Vector2(_event.player.GridPosX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, _event.player.GridPosY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y);
        SpeechBubblePanel ret = SpeechBubblePanel.CreateNew(message + "\n\n" + TextManager.getTextManager().GetText("Tutorial_LiveFireDeath"), buttonList, classFace, ImageAlign.left, pos, SpeechBubbleAlign.none, SpeechBubbleType.game_event);
        EventManager.AddEvent(new UIRegisterPopupPanelEvent(ret, 0.3f));
    }

    public virtual void ProcessGameEvent(SetDungeonEvent _event)
    {
        // Stores only the type of the dungeon, not the instance, on the InfoCarrier.
        InfoCarrier.GetInfoCarrier().Dungeon = _event.dungeon.GetType();
    }

    public virtual void ProcessGameEvent(SetEnemyPanelActionEvent _event)
    {
        // TUTORIAL 1-9
        if(_event.item != null && _event.item.GetType() == typeof(FireballGlyph) && !fireballEnemySelected && !fireballEnemyKilled)
        {
            // Choosing the FireballGlyph as the panel action switches the panel button glows and
            // sets fireballSelected.
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(false, 1));
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(true));
            fireballSelected = true;
        }

        if(_event.interactionType == EnemySelectedPanel.InteracionMethod.Button && fireballSelected && !fireballEnemyKilled)
        {
            // fireballEnemyKilled is set here, when the panel button is used after the glyph was
            // selected, rather than on an enemy death. It gates the mana-check drag prompt and the
            // touch-mode kill handling.
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(false, 0));
            EventManager.AddEvent(new EnemySelectedPanelButtonGlowEvent(true));
            fireballEnemyKilled = true;
        }
    }

    public virtual void ProcessGameEvent(InventoryShowItemInfoEvent _event)
    {
        // TUTORIAL TOUCH 1-9
        if(dragfireballGlow)
        {
            // After the drag prompt, opening item info queues a hand event, and its handler
            // destroys the current hand.
            EventManager.AddEvent(new AdvisorHandDungeonEvent());
        }
    }

    //UTILITY

    public virtual void ProcessGameEvent(GlowSpawnEvent _event)
    {
        // Each glow is a GlowOverFogPickup placed at the event's grid cell, and killGlow removes
        // these.
        new GlowOverFogPickup().PlaceInGrid(_event.grid, _event.gridX, _event.gridY);
    }

    public void killGlow(GridPos _glowPos)
    {
        // The break removes only the first GlowOverFogPickup at the cell and ends the loop right
        // after the removal.
        foreach (PickupBase pu in GameManager.gridManager.CurrentGrid.GetPickupList(_glowPos.x, _glowPos.y))
        {
            if (pu.GetType() == typeof(GlowOverFogPickup))
            {
                GameManager.gridManager.CurrentGrid.RemovePickup(_glowPos.x, _glowPos.y, pu);
                pu.Kill();
                break;
            }
        }
    }

    public virtual void ProcessSimulatedGameEvent(EnemyDealMeleeDamageEvent _event)
    {
    }

    public virtual void ProcessGameEvent(AdvisorHandDungeonEvent _event)
    {
        // An x of -100 in pointsTo marks a dismiss request; any other replaces the hand.
        if (myHand != null)
            myHand.Destroy();
        if (_event.pointsTo.x != -100)
            myHand = AdvisorHandDungeonPanel.CreateNew(_event.pointsTo, _event.pointsIn, _event.attachToCurrentPanel);
    }

    public static int flipDungeon(int _initialPos)
    {
        // Returns its argument unchanged (flipDungeon(10) is 10), so every tutorial coordinate is
        // used as written.
        return _initialPos;
    }
}
