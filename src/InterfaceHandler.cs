/*
 * Routes interface-related game events to the InterfaceManager, its panel stack and a grid
 * selector sprite. The constructor registers the event types this handler answers, and the
 * ProcessGameEvent overloads either act at once or queue follow-up events such as
 * UIRefreshTabCurrentPanelEvent, UIHideBoonInfoPanel or UIChangeTabEvent. Only a little state
 * carries between events: the selector sprite, the single boon info toast, and a flag that freezes
 * hover-driven changes while an inventory item is dragged. Most "add panel" events ask the event's
 * object for its info panel and push it onto the stack.
 */
using System.Collections.Generic;
using UnityEngine;

public class InterfaceHandler : GameEventHandler
{
    /// <summary>
    /// Set once in the constructor; most handlers act through it and its PanelStack, though several
    /// reach the same stack through GameManager.interfaceManager instead.
    /// </summary>
    protected InterfaceManager manager;
    protected PlayerObject player;
    protected InventoryItem itemToConvert;
    protected bool waitingForTargetItem;
    /// <summary>
    /// Set by InventoryDragItemEvent when the dragged item is non-null and cleared by
    /// InventoryDragFinishEvent. While it is true, MouseOverGridEvent returns at once, so hovering
    /// neither swaps panels nor moves the grid selector.
    /// </summary>
    protected bool preventPanelChanges;

    /// <summary>
    /// The selector sheet and sprite are loaded once in the constructor and reused; the sprite is
    /// reparented to the current grid each time it is shown and parked far away when hidden.
    /// </summary>
    protected SpriteSheet gridSelectorSheet;
    protected SpriteBase gridSelectorSprite;
    /// <summary>
    /// The one boon toast on screen, or null; UIShowBoonInfoPanel replaces it and
    /// UIHideBoonInfoPanel destroys it and resets this to null.
    /// </summary>
    protected ToastInfoTextPanel boonInfoPanel;

    /// <summary>
    /// Registration only tells the event system which types to deliver; a listed type must still
    /// have a matching overload below to do anything.
    /// </summary>
    public InterfaceHandler(InterfaceManager _manager) : base(900)
    {
        // AttackEvent goes in the simulated list and is answered by ProcessSimulatedGameEvent,
        // apart from the ordinary events below.
        this.simulatedTypeList.Add(typeof(AttackEvent));

        this.typeList.Add(typeof(SelectEnemyAtPosEvent));
        this.typeList.Add(typeof(MouseOverGridEvent));
        this.typeList.Add(typeof(RefreshMouseOverGridEvent));
        this.typeList.Add(typeof(MoveEvent));
        this.typeList.Add(typeof(PickupRefreshEvent));
        this.typeList.Add(typeof(TouchSwipeEvent));
        this.typeList.Add(typeof(PlayerDealMeleeDamageEvent));
        this.typeList.Add(typeof(PlayerDealSpellDamageEvent));

        this.typeList.Add(typeof(InventoryAddItemEvent));

        this.typeList.Add(typeof(UIRegisterPopupPanelEvent));
        this.typeList.Add(typeof(UIUnregisterPopupPanelEvent));
        this.typeList.Add(typeof(UISetCustomFadePanelEvent));

        this.typeList.Add(typeof(UIAddShopPanel));
        this.typeList.Add(typeof(UIAddPotionShopPanel));
        this.typeList.Add(typeof(UIAddChestPanel));
        this.typeList.Add(typeof(UIAddSignpostPanel));
        this.typeList.Add(typeof(UIAddQuestPanel));
        this.typeList.Add(typeof(UIAddPickupPanel));
        this.typeList.Add(typeof(UIAddEnemyTrophyPanel));
        this.typeList.Add(typeof(UIAddAltarPanel));
        this.typeList.Add(typeof(WorshipGodEvent));
        this.typeList.Add(typeof(AddPietyLogMessageEvent));

        this.typeList.Add(typeof(UIChangeTabEvent));
        this.typeList.Add(typeof(UIShowMessageEvent));
        this.typeList.Add(typeof(UIShowSignSpeechBubbleEvent));
        this.typeList.Add(typeof(UIClosePanelEvent));
        this.typeList.Add(typeof(UIRefreshPanelEvent));
        this.typeList.Add(typeof(UISetTextEvent));
        this.typeList.Add(typeof(UIShowMenuEvent));
        this.typeList.Add(typeof(UIOpenSettingsPanel));

        this.typeList.Add(typeof(UIUnlockTabbedPanelEvent));

        this.typeList.Add(typeof(UISetGridSelectorEvent));
        this.typeList.Add(typeof(UIClearGridSelectorEvent));
        this.typeList.Add(typeof(UIShowEnemyInfoPanelEvent));

        this.typeList.Add(typeof(CloseRadialSelectionEvent));
        this.typeList.Add(typeof(CloseSelectedPanelEvent));

        this.typeList.Add(typeof(UIadvanceSpeechBubbleEvent));

        this.typeList.Add(typeof(UIRefreshTabPanelsEvent));
        this.typeList.Add(typeof(UIRefreshTabCurrentPanelEvent));

        this.typeList.Add(typeof(UIAddDungeonExitPanel));
        this.typeList.Add(typeof(UIAddDungeonBossExitPanel));
        this.typeList.Add(typeof(UIAddDungeonStairsPanel));

        this.typeList.Add(typeof(ConfirmChoiceEvent));

        this.typeList.Add(typeof(HighlightBoonButtonEvent));
        this.typeList.Add(typeof(UIShowBoonInfoPanel));
        this.typeList.Add(typeof(UIHideBoonInfoPanel));
        this.typeList.Add(typeof(UIRefreshBoonButtonEvent));

        this.typeList.Add(typeof(InventoryDragItemEvent));
        this.typeList.Add(typeof(InventoryDragFinishEvent));

        this.typeList.Add(typeof(PlayerInteractPanelEvent));

        this.typeList.Add(typeof(UIBlockCurrentClickEvent));

        this.manager = _manager;

        // The selector is drawn 1.066667 times the unit size; SetGridSelector shifts it by 0.0333
        // on each axis, which is half of the extra 0.066667.
        this.gridSelectorSprite = SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(50176, 1.066667f, 1.066667f);
        this.gridSelectorSheet = SpriteLoader.GetSpriteLoader().GetSpriteSheet(50176);
    }

    public void ProcessSimulatedGameEvent(AttackEvent _event)
    {

    }

    /// <summary>
    /// Shows the hover marker on a cell, choosing a frame by what the cell holds: an enemy uses
    /// frame 0, the player's own cell frame 5, a reachable passable cell with any non-blood pickup
    /// frame 1, an empty reachable cell frame 3, and anything else frame 4. The sprite is first
    /// moved to world (-100, -100), so a cell that fails the checks below leaves the marker far
    /// from the grid rather than on the previous cell.
    /// </summary>
    private void SetGridSelector(GridPos _gridPos)
    {
        if (this.gridSelectorSprite != null)
        {
            this.gridSelectorSprite.transform.position = new Vector3(-100.0f, -100.0f, 0.0f);
        }

        // All three must hold: the cell is in bounds, it is revealed, and SelectorOpacity is above
        // 0; at opacity 0 the marker stays parked.
        if (GameManager.gridManager.CurrentGrid.InBounds(_gridPos) && GameManager.gridManager.CurrentGrid.IsRevealed(_gridPos.x, _gridPos.y) && InfoCarrier.GetInfoCarrier().SelectorOpacity > 0.0f)
        {
            if (GameManager.gridManager.CurrentGrid.IsEnemy(_gridPos.x, _gridPos.y))
            {
                this.gridSelectorSheet.ChangeSpriteTo(this.gridSelectorSprite, 0);
            }
            else if (GameManager.gridManager.CurrentGrid.IsPassable(_gridPos.x, _gridPos.y) && GameManager.interfaceManager.pathManager.TestReachability(_gridPos.x, _gridPos.y, false))
            {
                if (GameManager.gridManager.CurrentGrid.IsPlayer(_gridPos.x, _gridPos.y))
                {
                    this.gridSelectorSheet.ChangeSpriteTo(this.gridSelectorSprite, 5);
                }
                else
                {
                    bool _foundItem = false;
                    // Compares the exact runtime type, so only pickups whose type is not exactly
                    // BloodPickup count as items for frame 1.
                    foreach (PickupBase _pickup in GameManager.gridManager.CurrentGrid.GetPickupList(_gridPos.x, _gridPos.y))
                    {
                        if (_pickup.GetType() != typeof(BloodPickup))
                        {
                            _foundItem = true;
                        }
                    }

                    if (_foundItem)
                    {
                        this.gridSelectorSheet.ChangeSpriteTo(this.gridSelectorSprite, 1);
                    }
                    else
                    {
                        this.gridSelectorSheet.ChangeSpriteTo(this.gridSelectorSprite, 3);
                    }
                }
            }
            else
            {
                this.gridSelectorSheet.ChangeSpriteTo(this.gridSelectorSprite, 4);
            }

            // Reparented under the current grid so the localPosition below is relative to it, with
            // alpha taken from SelectorOpacity each call. Example: cell (3, 2) places the sprite
            // at local (2.9667, 1.9667, -2.81).
            GameManager.gridManager.CurrentGrid.AddChild(this.gridSelectorSprite);
            this.gridSelectorSprite.SetColor(new Color(1.0f, 1.0f, 1.0f, InfoCarrier.GetInfoCarrier().SelectorOpacity), 0.0f);
            this.gridSelectorSprite.transform.localPosition = new Vector3((float)_gridPos.x - 0.03333334f, (float)_gridPos.y - 0.03333334f, -2.81f);
        }
    }

    public void ProcessGameEvent(UISetGridSelectorEvent _event)
    {
        this.SetGridSelector(_event.gridPos);
    }

    public void ProcessGameEvent(UIClearGridSelectorEvent _event)
    {
        // Hides the marker by moving it to the same far position SetGridSelector starts from; the
        // sprite is kept for reuse.
        if (this.gridSelectorSprite != null)
        {
            this.gridSelectorSprite.transform.position = new Vector3(-100.0f, -100.0f, 0.0f);
        }
    }

    /// <summary>
    /// Turns a swipe into at most one step per axis: each axis moves by the sign of its component
    /// unless that component's magnitude is under 0.35. Example: swipe (0.9, 0.2) moves to (x+1,
    /// y), (0.6, -0.5) moves diagonally to (x+1, y-1), and a swipe under 0.35 on both axes passes
    /// the player's own cell to MovePlayer. Nothing happens unless SwipeToMove is on.
    /// </summary>
    public void ProcessGameEvent(TouchSwipeEvent _event)
    {
        if (Controls.SwipeToMove)
        {
            int _movePosX = GameManager.player.GridPosX + (int)Mathf.Sign(_event.swipeDirection.x);
            int _movePosY = GameManager.player.GridPosY + (int)Mathf.Sign(_event.swipeDirection.y);

            if (Mathf.Abs(_event.swipeDirection.x) < 0.35f)
            {
                _movePosX = GameManager.player.GridPosX;
            }
            if (Mathf.Abs(_event.swipeDirection.y) < 0.35f)
            {
                _movePosY = GameManager.player.GridPosY;
            }

            GameManager.interfaceManager.MovePlayer(_movePosX, _movePosY);
        }
    }

    public void ProcessGameEvent(UIUnlockTabbedPanelEvent _event)
    {
    }

    public void ProcessGameEvent(UIBlockCurrentClickEvent _event)
    {
        this.manager.BlockCurrentClick();
    }

    public void ProcessGameEvent(HighlightBoonButtonEvent _event)
    {
        if (_event.button != null)
        {
            _event.button.SetHighlighted(_event.highlight);
        }
    }

    /// <summary>
    /// The boon's name and description, above the altar panel; one at a time.
    /// </summary>
    public void ProcessGameEvent(UIShowBoonInfoPanel _event)
    {
        // Calls the hide handler directly rather than queuing it, so the old toast is destroyed
        // before the new one is created; the new toast is placed 4 units above the panel stack
        // with a z offset of -1.
        ProcessGameEvent(new UIHideBoonInfoPanel());
        this.boonInfoPanel = ToastInfoTextPanel.CreateNew(_event.boon.name + "\n" + _event.boon.description);
        this.boonInfoPanel.transform.position = this.manager.PanelStack.transform.position + new Vector3(0f, 4f, -1f);
    }

    public void ProcessGameEvent(UIHideBoonInfoPanel _event)
    {
        // Does nothing when no toast exists, which is the usual case when UIChangeTabEvent queues
        // a hide on every tab change.
        if (this.boonInfoPanel != null)
        {
            this.boonInfoPanel.Destroy();
            this.boonInfoPanel = null;
        }
    }

    public void ProcessGameEvent(UIRefreshBoonButtonEvent _event)
    {
        _event.button.Refresh();
    }

    public void ProcessGameEvent(RefreshMouseOverGridEvent _event)
    {
        // Replays the last hovered cell by queuing a MouseOverGridEvent at the end of the queue,
        // so it runs after events already waiting; a negative MouseGridX skips it.
        if (this.manager.MouseGridX >= 0)
        {
            EventManager.AddEventAtEndOfQueue(new MouseOverGridEvent(new GridPos(this.manager.MouseGridX, this.manager.MouseGridY)));
        }
    }

    /// <summary>
    /// Acts only on an in-bounds, revealed cell holding an enemy, and always builds a path to it.
    /// At most one LastEnemySelectionHandler is kept: an existing one is unselected before a new
    /// one is added.
    /// </summary>
    public void ProcessGameEvent(SelectEnemyAtPosEvent _event)
    {
        int _posX = _event.pos.x;
        int _posY = _event.pos.y;
        if (GameManager.gridManager.CurrentGrid.InBounds(_posX, _posY) && GameManager.gridManager.CurrentGrid.IsRevealed(_posX, _posY) && GameManager.gridManager.CurrentGrid.IsEnemy(_posX, _posY))
        {
            EnemyBase _enemy = GameManager.gridManager.CurrentGrid.GetEnemy(_posX, _posY);
            GameManager.interfaceManager.pathManager.GeneratePath(_posX, _posY);

            // In touch mode, a tap on the enemy already selected while its EnemySelectedInfoPanel
            // is the current panel changes nothing; a different enemy, or any other current panel
            // type, replaces the selection.
            if (Controls.TouchMode)
            {
                if (EventManager.GetHandlerByType(typeof(LastEnemySelectionHandler)) == null)
                {
                    EventManager.AddHandler(new LastEnemySelectionHandler(new GridPos(_posX, _posY)));
                }
                else
                {
                    LastEnemySelectionHandler _handler = (LastEnemySelectionHandler)EventManager.GetHandlerByType(typeof(LastEnemySelectionHandler));
                    // Compares exact panel types, so only a current panel of exactly
                    // EnemySelectedInfoPanel counts as the selected view.
                    if (manager.PanelStack.CurrentPanel.GetType() != typeof(EnemySelectedInfoPanel) || _handler.Enemy != GameManager.gridManager.CurrentGrid.GetEnemy(_posX, _posY))
                    {
                        _handler.UnselectEnemy();
                        EventManager.AddHandler(new LastEnemySelectionHandler(new GridPos(_posX, _posY)));
                    }
                }
            }
            else
            {
                // With the mouse, a second click on the selected enemy unselects it, a click on
                // another enemy moves the selection, and hover EnemyInfoPanels are removed
                // afterwards.
                if (EventManager.GetHandlerByType(typeof(LastEnemySelectionHandler)) == null)
                {
                    EventManager.AddHandler(new LastEnemySelectionHandler(new GridPos(_posX, _posY)));
                }
                else
                {
                    LastEnemySelectionHandler _handler = (LastEnemySelectionHandler)EventManager.GetHandlerByType(typeof(LastEnemySelectionHandler));
                    if (_handler.Enemy == GameManager.gridManager.CurrentGrid.GetEnemy(_posX, _posY))
                    {
                        _handler.UnselectEnemy();
                    }
                    else
                    {
                        _handler.UnselectEnemy();
                        EventManager.AddHandler(new LastEnemySelectionHandler(new GridPos(_posX, _posY)));
                    }
                }

                GameManager.interfaceManager.PanelStack.RemovePanels(typeof(EnemyInfoPanel));
            }
        }
    }

    public void ProcessGameEvent(InventoryDragItemEvent _event)
    {
        if (_event.item != null)
        {
            // A drag event with a null item leaves the flag as it was.
            this.preventPanelChanges = true;
        }
    }

    public void ProcessGameEvent(InventoryDragFinishEvent _event)
    {
        this.preventPanelChanges = false;
    }

    /// <summary>
    /// Over a revealed enemy, an enemy panel is shown when using the mouse, when a radial selection
    /// is open, or during a touch item drag; otherwise in touch mode the panels stay as they are.
    /// Over any other cell the stack falls back to its highest-priority panel.
    /// </summary>
    public void ProcessGameEvent(MouseOverGridEvent _event)
    {
        if (this.preventPanelChanges)
        {
            return;
        }

        if (GameManager.gridManager.CurrentGrid.IsRevealed(_event.gridPos.x, _event.gridPos.y) && GameManager.gridManager.CurrentGrid.IsEnemy(_event.gridPos.x, _event.gridPos.y))
        {
            EnemyBase _enemy = GameManager.gridManager.CurrentGrid.GetEnemy(_event.gridPos.x, _event.gridPos.y);

            if (Controls.MouseMode || EventManager.HandlerExists<RadialSelectionHandler>() || (Controls.TouchMode && GameManager.interfaceManager.ItemDragIsHappening))
            {
                // A panel found by GetEnemyPanel(true) is shown again instead of adding a second
                // one; only when none exists is a new panel created from the enemy.
                InfoPanelBase _panel = this.manager.PanelStack.GetEnemyPanel(true);

                if (_panel == null)
                {
                    this.manager.PanelStack.AddPanel(_enemy.CreateInfoPanel(true), true);
                }
                else
                {
                    this.manager.PanelStack.ShowPanel(_panel, false);
                }
            }
        }
        else
        {
            this.manager.PanelStack.ShowHighestPriorityPanel();
        }

        // While a radial selection is open the marker stays on the cell it was on.
        if (!EventManager.HandlerExists<RadialSelectionHandler>())
        {
            this.SetGridSelector(_event.gridPos);
        }
    }

    public void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
    {
        // Melee and spell damage by the player both trigger the manager's double-click guard.
        this.manager.PreventDoubleClick();
    }

    public void ProcessGameEvent(PlayerDealSpellDamageEvent _event)
    {
        this.manager.PreventDoubleClick();
    }

    public void ProcessGameEvent(UIRegisterPopupPanelEvent _event)
    {
        // Order: the panel joins the manager's fullscreen blockers and is flagged Registered, then
        // the shared FadeCover is tinted white at the event's blockerOpacity.
        this.manager.AddFullscreenBlockingPanel(_event.panel);

        _event.panel.Registered = true;

        this.manager.FadeCover.SetColor(new Color(1.0f, 1.0f, 1.0f, _event.blockerOpacity), 0.0f);

        // The panel's z is replaced only when zDepth has a value; x and y are kept.
        if(_event.zDepth.HasValue)
        {
            _event.panel.transform.position = new Vector3(_event.panel.transform.position.x, _event.panel.transform.position.y, _event.zDepth.Value);
        }
    }

    public void ProcessGameEvent(UIUnregisterPopupPanelEvent _event)
    {
        this.manager.RemoveFullscreenBlockingPanel(_event.panel);
    }

    public void ProcessGameEvent(UISetCustomFadePanelEvent _event)
    {
        this.manager.SetCustomFade(_event.newSprite, _event.pos.x, _event.pos.y);
    }

    public void ProcessGameEvent(UIRefreshTabPanelsEvent _event)
    {
        this.manager.PanelStack.RefreshPanels();
    }

    /// <summary>
    /// Redraws only when exactly one unprocessed UIRefreshPanelEvent targets the same panel, so
    /// queued duplicates for one panel do not each redraw it here. Example: three pending events
    /// for panel P give _amount 3 and this call skips; a count of 0 also skips.
    /// </summary>
    public void ProcessGameEvent(UIRefreshPanelEvent _event)
    {
        List<GameEvent> _refreshEvents = EventManager.GetUnProcessessedEventsByType<UIRefreshPanelEvent>();
        int _amount = 0;
        foreach (UIRefreshPanelEvent _refreshEvent in _refreshEvents)
        {
            if (_refreshEvent.panel == _event.panel)
            {
                _amount++;
            }
        }

        if (_amount == 1)
        {
            _event.panel.RefreshPanel();
        }
    }

    public void ProcessGameEvent(PickupRefreshEvent _event)
    {
        // Drops panels tagged to close on movement and queues a refresh of the current tab, the
        // same as a MoveEvent that changes cells.
        this.manager.PanelStack.RemovePanels(RemoveOnEnum.MoveEvent);
        EventManager.AddEvent(new UIRefreshTabCurrentPanelEvent());
    }

    public void ProcessGameEvent(MoveEvent _event)
    {
        // Panels are removed only when the source and target cells differ; a MoveEvent to the same
        // cell, as the god boons post after spawning an item under the player, only queues the
        // refresh below.
        if (_event.sourceXGridPos != _event.xGridPos || _event.sourceYGridPos != _event.yGridPos)
        {
            this.manager.PanelStack.RemovePanels(RemoveOnEnum.MoveEvent);
        }
        EventManager.AddEvent(new UIRefreshTabCurrentPanelEvent());
    }

    public void ProcessGameEvent(UIRefreshTabCurrentPanelEvent _event)
    {
        this.manager.PanelStack.RefreshCurrentPanel();
    }

    public void ProcessGameEvent(UIAddShopPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.shop.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddPotionShopPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.shop.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddChestPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.chest.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddSignpostPanel _event)
    {
        // The cast requires the sign's CreateInfoPanel to return a SignpostPanel, or it throws.
        SignpostPanel _panel = (SignpostPanel)_event.sign.CreateInfoPanel();
        // On a sign's first view, a speech bubble is placed at the sign's cell centre (+0.5 on
        // each axis) plus the grid's world position, attached to the panel, and firstTime is
        // cleared so later views show the panel alone. Example: a sign at (4, 7) with the grid at
        // (10, 0) puts the bubble at (14.5, 7.5).
        if (_event.sign.firstTime)
        {
            SpeechBubblePanel _speechBubble = SpeechBubblePanel.CreateNew(_event.sign.message, SpriteLoader.GetSpriteLoader().CloneSprite(_event.sign.Graphic, 1.0f, 1.0f), ImageAlign.left, new Vector2((float)_event.sign.gridX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, (float)_event.sign.gridY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y), SpeechBubbleAlign.none, SpeechBubbleType.speech);
            _panel.attachedPanel = _speechBubble;
            _event.sign.firstTime = false;
        }
        GameManager.interfaceManager.PanelStack.AddPanel(_panel, true);
    }

    public void ProcessGameEvent(UIShowSignSpeechBubbleEvent _event)
    {
        // Creates a bubble on request only when the panel has none attached, using the same
        // placement as UIAddSignpostPanel.
        if (_event.panel.attachedPanel == null)
        {
            SpeechBubblePanel _speechBubble = SpeechBubblePanel.CreateNew(_event.panel.sign.message, SpriteLoader.GetSpriteLoader().CloneSprite(_event.panel.sign.Graphic, 1.0f, 1.0f), ImageAlign.left, new Vector2((float)_event.panel.sign.gridX + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.x, (float)_event.panel.sign.gridY + 0.5f + GameManager.gridManager.CurrentGrid.transform.position.y), SpeechBubbleAlign.none, SpeechBubbleType.speech);
            _event.panel.attachedPanel = _speechBubble;
        }
    }

    public void ProcessGameEvent(UIAddQuestPanel _event)
    {
        // On a quest's first view, an event of the quest's questEventType is built by reflection
        // and queued before the panel is added, and firstTime is cleared so this happens once per
        // quest. The first constructor GetConstructors returns must take the quest as its only
        // argument, or Invoke throws.
        if (_event.quest.firstTime)
        {
            System.Reflection.ConstructorInfo[] constInfo = _event.quest.questEventType.GetConstructors();
            GameEvent _e = (GameEvent)constInfo[0].Invoke(new object[] { _event.quest });
            EventManager.AddEvent(_e);
            _event.quest.firstTime = false;
        }
        GameManager.interfaceManager.PanelStack.AddPanel(_event.quest.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddPickupPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.item.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddEnemyTrophyPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.item.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddAltarPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.altar.CreateInfoPanel(), true);
    }

    /// <summary>
    /// The HUD's god panel names the god worshipped and shows its latest piety message.
    /// </summary>
    public void ProcessGameEvent(WorshipGodEvent _event)
    {
        // When no god is worshipped CurrentGodHandler is null and the piety panel keeps its
        // current god.
        BaseGodHandler worshipped = EventManager.GetHandlerByType<GodHandler>().CurrentGodHandler;
        if (worshipped != null)
        {
            this.manager.PietyPanel.SetGod(worshipped.God);
        }
    }

    public void ProcessGameEvent(AddPietyLogMessageEvent _event)
    {
        this.manager.PietyPanel.AddMessage(_event.effect);
    }

    public void ProcessGameEvent(UIAddDungeonExitPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.exit.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddDungeonBossExitPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.exit.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(UIAddDungeonStairsPanel _event)
    {
        GameManager.interfaceManager.PanelStack.AddPanel(_event.stairs.CreateInfoPanel(), true);
    }

    public void ProcessGameEvent(InventoryAddItemEvent _event)
    {
        // Any item added to the inventory queues a switch to tab 0 of the main panel stack, marked
        // as selected.
        EventManager.AddEvent(new UIChangeTabEvent(GameManager.interfaceManager.PanelStack, 0, true));
    }

    public void ProcessGameEvent(UIChangeTabEvent _event)
    {
        // Hiding the boon toast is queued here, not done immediately.
        EventManager.AddEvent(new UIHideBoonInfoPanel());

        // A non-negative tabIndex wins; only a negative index falls back to selectedTab, and if
        // that is also null no tab changes.
        if (_event.tabIndex >= 0)
        {
            _event.stack.ShowPanel(_event.tabIndex, _event.wasSelected);
        }
        else if (_event.selectedTab != null)
        {
            _event.stack.ShowPanel(_event.selectedTab, _event.wasSelected);
        }
    }

    public void ProcessGameEvent(UIClosePanelEvent _event)
    {
        // Destroys the panel and clears the event's own reference to it; a null panel is ignored.
        if (_event.panel != null)
        {
            _event.panel.Destroy();
            _event.panel = null;
        }
    }

    public void ProcessGameEvent(UISetTextEvent _event)
    {
        _event.mesh.Text = _event.message;
    }

    public void ProcessGameEvent(UIShowMessageEvent _event)
    {
        GameManager.interfaceManager.AddMessageToQueue(_event.message);
    }

    public void ProcessGameEvent(ConfirmChoiceEvent _event)
    {
        // Creates the confirmation panel with the event type and arguments to pass on; nothing is
        // queued here.
        ConfirmationPanel.CreateNew(_event.message, _event.eventType, _event.eventArgs);
    }

    public void ProcessGameEvent(UIOpenSettingsPanel _event)
    {
        SettingsPanel.CreateNew();
    }

    public void ProcessGameEvent(UIadvanceSpeechBubbleEvent _event)
    {
        // Advances one message, then redraws so the panel shows the new index.
        _event.panel.messageIndex++;
        _event.panel.RefreshPanel();
    }

    public void ProcessGameEvent(UIShowEnemyInfoPanelEvent _event)
    {
        // Same reuse rule as hovering an enemy: an existing panel from GetEnemyPanel(true) is
        // shown again, otherwise the event's enemy makes a new one.
        InfoPanelBase _panel = this.manager.PanelStack.GetEnemyPanel(true);

        if (_panel == null)
        {
            this.manager.PanelStack.AddPanel(_event.enemy.CreateInfoPanel(true), true);
        }
        else
        {
            this.manager.PanelStack.ShowPanel(_panel, false);
        }
    }

    public void ProcessGameEvent(CloseRadialSelectionEvent _event)
    {
        // Only touch mode clears EnemyInfoPanels when the radial selection closes.
        if (Controls.TouchMode)
        {
            this.manager.PanelStack.RemovePanels(typeof(EnemyInfoPanel));
        }
    }

    public void ProcessGameEvent(CloseSelectedPanelEvent _event)
    {
        this.manager.PanelStack.RemovePanels(typeof(EnemySelectedInfoPanel));
    }

    public void ProcessGameEvent(PlayerInteractPanelEvent _event)
    {
        _event.panel.PlayerInteract();
    }
}
