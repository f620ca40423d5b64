/*
 * Routes kingdom-screen UI events to the panels, toasts and buildings that handle them. Toasts,
 * advisor hand panels and building setups share one gate, waitOnAnim: an event that arrives while
 * the gate is closed goes into queuedUIEvents. UIAnimationEndedEvent reopens the gate and re-posts
 * one queued event. Building setup events can pass the gate while another setup holds it, so
 * several setups run back to back. The other handlers create, refresh or destroy panels directly,
 * with no queueing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class KingdomInterfaceHandler : GameEventHandler
{
    private KingdomInterfaceManager manager;
	/// <summary>
	/// FIFO of UI events held back while waitOnAnim is set. Each UIAnimationEndedEvent re-posts at
	/// most one of them. UIMoveTrophyToastEvent can reorder it by swapping in a new Queue instance.
	/// </summary>
	public Queue<GameEvent> queuedUIEvents;	
	/// <summary>
	/// Full-screen GhostButton placed at z -3 by a building setup. UIAnimationEndedEvent destroys
	/// it.
	/// </summary>
	private GhostButton clickBlocker;
	/// <summary>
	/// The gate. Toast, advisor hand and building setup handlers set it, as does
	/// UIAnimationStartedEvent. Only UIAnimationEndedEvent clears it.
	/// </summary>
	private bool waitOnAnim = false;
	/// <summary>
	/// True when the advisor hand panel just shown will fire another UIShowAdvisorHandPanelEvent on
	/// close. The next hand panel then skips the queue instead of waiting for the gate.
	/// </summary>
	private bool advisorHandChain = false;
	private bool waitOnTasks = true;
	private bool initiateWait = true;
	/// <summary>
	/// True while the gate is held by a building setup, which lets later setup events through.
	/// Queueing a toast or hand panel clears it, as does the end of an animation.
	/// </summary>
	private bool lastQueueWasBuilding = false;
	/// <summary>
	/// Makes the music check run only on the first SetStateEvent this handler sees.
	/// </summary>
	private bool checkedMusic = false;
	/// <summary>
	/// Dungeon whose info panel is open, so the next show or hide can close it first.
	/// </summary>
	private DungeonBuildingBase infoDungeon;
	private LoadingPanel waitingPanel;

	public KingdomInterfaceHandler(KingdomInterfaceManager _manager) :base(1) 
	{
		// Each type added here is an event type this handler takes through one of the
		// ProcessGameEvent overloads below.
		typeList.Add(typeof(UIInitiateNewKingdom));
		typeList.Add(typeof(UIShowMessageEvent));
		typeList.Add(typeof(UIUpdateWaitingPanelEvent));
		typeList.Add(typeof(UIHideWaitingPanelEvent));
        typeList.Add(typeof(UIClosePanelEvent));
		typeList.Add(typeof(UIRefreshPanelEvent));
        typeList.Add(typeof(UISetTextEvent));
		typeList.Add(typeof(UIRegisterPopupPanelEvent));
		typeList.Add(typeof(UIUnregisterPopupPanelEvent));
		typeList.Add(typeof(UIShowBuildingPanelEvent));
		typeList.Add(typeof(UIHideBuildingPanelEvent));
        typeList.Add(typeof(UIFocusBuildingPanelEvent));
        typeList.Add(typeof(UIShowCompletedPuzzleEvent));
        typeList.Add(typeof(UIShowBuildingHelpEvent));
        typeList.Add(typeof(UIShowBuildingLabelsEvent));
        typeList.Add(typeof(UIShowMenuEvent));
		typeList.Add(typeof(UIOpenSettingsPanel));
        typeList.Add(typeof(UIadvanceSpeechBubbleEvent));
        typeList.Add(typeof(RefreshKingdomPanelsEvent));
        typeList.Add(typeof(UIShowKingdomEvent));
		typeList.Add(typeof(UIShowMapEvent));
		typeList.Add(typeof(ConfirmChoiceEvent));
        typeList.Add(typeof(UILoadTutorialPanelEvent));
        typeList.Add(typeof(UIToastAddEvent));
        typeList.Add(typeof(UIToastActionEvent));
        typeList.Add(typeof(UIToastRemoveEvent));
        typeList.Add(typeof(UIShowItemInfoPanelEvent));
        typeList.Add(typeof(UIHideItemInfoPanelEvent));
        typeList.Add(typeof(UIDestroySubPanelEvent));
        typeList.Add(typeof(UIShowAdvisorHandPanelEvent));
        typeList.Add(typeof(UISetCustomFadePanelEvent));
        typeList.Add(typeof(UIAnimationStartedEvent));
        typeList.Add(typeof(UIAnimationEndedEvent));
        typeList.Add(typeof(UISplashScreenClosedEvent));
        typeList.Add(typeof(UIBuildingSetupEvent));
        typeList.Add(typeof(UIDungeonBuildingSetupEvent));
        typeList.Add(typeof(UIMoveTrophyToastEvent));
        typeList.Add(typeof(BuildingSetGlowEvent));
        typeList.Add(typeof(SetStateEvent));
        typeList.Add(typeof(ConfirmUpsellEvent));
        typeList.Add(typeof(ConfirmReturnToStartupEvent));
        typeList.Add(typeof(PrepTooltipShowWindowEvent));
        typeList.Add(typeof(ShowDungeonInfoEvent));
        typeList.Add(typeof(HideExtraInfoEvent));

        priority = 100;
		manager = _manager;
		queuedUIEvents = new Queue<GameEvent>();
	}

	/// <summary>
	/// Read-only view of the gate for code outside the handler.
	/// </summary>
	public bool WaitOnAnim {
		get { return waitOnAnim; }
	}


	public void ProcessGameEvent(UIInitiateNewKingdom _event)
	{
        // The welcome toast appears only while neither tutorial quest is complete. It is posted as
        // a UIToastAddEvent rather than added directly, so it waits behind any animation in
        // progress.
        if ((!KingdomManager.questManager.CompleteQuests.Contains(typeof(TutorialLiveFireQuest))) && (!KingdomManager.questManager.CompleteQuests.Contains(typeof(TutorialDungeon01Quest))))
        {
            List<ToastInfoPanelBase> infoList = new List<ToastInfoPanelBase>();
            infoList.Add(ToastInfoImagePanel.CreateNew(TextManager.getTextManager().GetText("KingdomTutorial_message000_1"), SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(67586, 11.233334F, 7.5f)));
            infoList.Add(ToastInfoImagePanel.CreateNew(TextManager.getTextManager().GetText("KingdomTutorial_message000_2"), SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(67584, 11.233334F, 7.5f)));
            infoList.Add(ToastInfoTextPanel_StartTutorial.CreateNew(TextManager.getTextManager().GetText("KingdomTutorial_message000_6"),SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(67585, 11.233334F, 7.5f)));
            ToastTextPanel toast = ToastTextPanel.CreateNew(TextManager.getTextManager().GetText("KingdomTutorial_message000_Heading"), infoList);

            EventManager.AddEvent(new UIToastAddEvent(toast));
        }
	}

    public void ProcessGameEvent(UIDestroySubPanelEvent _event)
    {
        _event.panel.DestroySidePanel();
    }

	public void ProcessGameEvent(UIClosePanelEvent _event) {
		// The event's reference is cleared after Destroy, so handling the same event instance a
		// second time does nothing.
		if(_event.panel != null) {
			_event.panel.Destroy();
			_event.panel = null;
		}
	}

	public void ProcessGameEvent(UIRefreshPanelEvent _event) {
		_event.panel.RefreshPanel();
	}

	public void ProcessGameEvent(UIShowMessageEvent _event) {
		// Messages that arrive while InfoCarrier reports loading are dropped, not held for later.
		if(!InfoCarrier.GetInfoCarrier().IsLoading) { manager.AddMessageToQueue(_event.message); }
	}

	/// <summary>
	/// The waiting panel tells what the kingdom waits on (a login) until it is hidden.
	/// </summary>
	public void ProcessGameEvent(UIUpdateWaitingPanelEvent _event) {
		// Any current panel is hidden first, so at most one waiting panel is referenced at a time.
		ProcessGameEvent(new UIHideWaitingPanelEvent());
		waitingPanel = LoadingPanel.CreateNew(_event.message);
		waitingPanel.name = "WaitingPanel";
	}

	public void ProcessGameEvent(UIHideWaitingPanelEvent _event) {
		if(waitingPanel != null) {
			waitingPanel.Destroy();
			waitingPanel = null;
		}
	}
    
    public void ProcessGameEvent(UISetTextEvent _event) {
        _event.mesh.Text = _event.message;
    }

	public void ProcessGameEvent(UIRegisterPopupPanelEvent _event) { 
		manager.RegisterPanel(_event.panel);
		_event.panel.Registered = true;
		// The fade cover behind the popup becomes white, with alpha taken from the event's
		// blockerOpacity.
		manager.FadeCover.SetColor(new Color(1f,1f,1f,_event.blockerOpacity), 0f);
		if (_event.zDepth.HasValue) {
			// Only the z coordinate changes; x and y stay where the panel already is.
			_event.panel.transform.position = new Vector3(_event.panel.transform.position.x, _event.panel.transform.position.y, _event.zDepth.Value);
		}
	}

	public void ProcessGameEvent(UIUnregisterPopupPanelEvent _event) { 
		manager.UnregisterPanel(_event.panel);
	}

	public void ProcessGameEvent(UIShowBuildingPanelEvent _event) {
		// Only the manager's reference is cleared here; the old panel is not destroyed. The
		// building then opens its own panel.
		if(manager.BuildingPanel != null) { manager.BuildingPanel = null; }
		_event.building.ShowBuildingPanel(false);
        EventManager.AddEvent(new AudioPaperShuffleEvent(0));
	}

    public void ProcessGameEvent(UIFocusBuildingPanelEvent _event) {
        _event.building.OpenPanel(_event.panel);
    }

	public void ProcessGameEvent(UIHideBuildingPanelEvent _event) {
		// Does nothing when no building panel is open. Otherwise it switches the building group
		// off, destroys the panel, returns to the kingdom view and plays a shuffle sound.
		if(manager.BuildingPanel != null) {
			KingdomManager.kingdom.BuildingGroup.ToggleAllOff();
			manager.BuildingPanel.Destroy();
            manager.BuildingPanel = null;
            manager.ShowKingdom();
            EventManager.AddEvent(new AudioPaperShuffleEvent(0));
		}
	}

    public void ProcessGameEvent(UIShowBuildingLabelsEvent _event) {
        foreach(BuildingBase building in KingdomManager.kingdom.Buildings) {
            if(building.Label != null) {
                // Labels follow the event's show flag only in the map state. In every other state
                // each label is hidden, whatever the flag says.
                if(KingdomManager.kingdom.CurrentState == KingdomInterfaceManager.StateEnum.map) {
                    building.Label.Visible = _event.show;
                } else {
                    building.Label.Visible = false;
                }
            }
        }
    }

    public void ProcessGameEvent(UIShowCompletedPuzzleEvent _event) {
        foreach(BuildingBase bldg in KingdomManager.kingdom.Buildings) {
            // Runs for each ExplorerGuild or ExplorerGuild_lvl2 building. Its panel gets the
            // puzzle holding a piece whose dungeon type equals PrevDungeon. If several puzzles
            // match, the last one wins; if none match, null is passed.
            if(bldg.GetType() == typeof(ExplorerGuild) || bldg.GetType() == typeof(ExplorerGuild_lvl2)) {
                PuzzleBase displayable = null;
                foreach(PuzzleBase puzzle in InfoCarrier.GetInfoCarrier().Puzzles) {
                    puzzle.PollContents();
                    foreach(PuzzleBase piece in puzzle.PuzzleList) {
                        if(piece.Dungeon.GetType() == InfoCarrier.GetInfoCarrier().PrevDungeon) {
                            displayable = puzzle;
                            // In survival scoring, every matching piece is marked complete before
                            // the panel is shown.
                            if(InfoCarrier.GetInfoCarrier().ScoreData.survival) {
                                piece.IsComplete = true;
                            }
                        }
                    }
                }
                ((ExplorerGuild)bldg).ShowBuildingPanel(displayable);
            }
        }
    }

    /// <summary>
    /// The dungeon cards are shared, so the cards of the dungeon shown before go first.
    /// </summary>
    public void ProcessGameEvent(ShowDungeonInfoEvent _event) {
        if(infoDungeon != null) { infoDungeon.HideBuildingPanel(); }
        infoDungeon = _event.dungeon;
        infoDungeon.ShowBuildingPanel(_event.showActions);
    }

    public void ProcessGameEvent(HideExtraInfoEvent _event) {
        if(infoDungeon != null) {
            infoDungeon.HideBuildingPanel();
            // The field is cleared, so a later hide with no dungeon shown is a no-op.
            infoDungeon = null;
        }
    }

    public void ProcessGameEvent(UIShowBuildingHelpEvent _event) {
		_event.building.ShowHelpPanel();
	}

	public virtual void ProcessGameEvent(RefreshKingdomPanelsEvent _event) {
		KingdomManager.interfaceManager.RefreshPanels();
	}
	public void ProcessGameEvent(UIShowKingdomEvent _event) {
        KingdomManager.interfaceManager.ShowKingdom();
        AudioPaperShuffleEvent paperSound = new AudioPaperShuffleEvent(0f);
        EventManager.AddEvent(paperSound);
        EventManager.AddEvent(new AudioPaperShuffleEvent(.2f));
    }

	public void ProcessGameEvent(UIShowMapEvent _event) {
		KingdomManager.interfaceManager.ShowMap();
        AudioPaperShuffleEvent paperSound = new AudioPaperShuffleEvent(0f);
        EventManager.AddEvent(paperSound);
        EventManager.AddEvent(new AudioPaperShuffleEvent(.2f));

        // After the switch to the map, every current quest that has a building gets its buttons
        // set up again.
        foreach (QuestBase quest in KingdomManager.questManager.CurrentQuests)
        {
            if (quest.QuestBuilding != null)
            {
                quest.QuestBuilding.SetupButtons();
            }
        }
    }

	public void ProcessGameEvent(ConfirmChoiceEvent _event) {
		// The event type and arguments are handed to the panel, which fires them if the choice is
		// confirmed.
		ConfirmationPanel panel = ConfirmationPanel.CreateNew(_event.message, _event.eventType, _event.eventArgs);
	}

	public void ProcessGameEvent(UIOpenSettingsPanel _event) {
		SettingsPanel.CreateNew();
	}

	public virtual void ProcessGameEvent(UILoadTutorialPanelEvent _event) {
		TutorialPanel.CreateNew(false);
    }

	public virtual void ProcessGameEvent(UIadvanceSpeechBubbleEvent _event) {
        // The index is incremented before the refresh, so the redraw uses the new index.
        _event.panel.messageIndex++;
        _event.panel.RefreshPanel();
	}

	public virtual void ProcessGameEvent(UIToastAddEvent _event) {
		// Example: two toast events arrive back to back. The first goes to the toast manager and
		// closes the gate. The second is queued and re-posted by the next UIAnimationEndedEvent,
		// when it closes the gate again.
		if(waitOnAnim) {
			queuedUIEvents.Enqueue(_event);
            lastQueueWasBuilding = false;
        } else {
			KingdomManager.toastManager.AddToastToQueue(_event.panel);
			waitOnAnim = true;
        }
	}  

	public virtual void ProcessGameEvent(UIToastActionEvent _event) {
		// With no panel named, the parameterless ToastAction overload is called.
		if(_event.toastPanel != null) {
			KingdomManager.toastManager.ToastAction(_event.toastPanel);
        } else {
			KingdomManager.toastManager.ToastAction();
		}
	}

	public virtual void ProcessGameEvent(UIToastRemoveEvent _event) {
		KingdomManager.toastManager.RemoveToastFromQueue(_event.toastPanel);
	}
    
    public void ProcessGameEvent(UIShowItemInfoPanelEvent _event) {
        KingdomManager.interfaceManager.CharInfoPanel.item = _event.item;
        KingdomManager.interfaceManager.CharInfoPanel.RefreshPanel();
        AudioPaperShuffleEvent paperSound = new AudioPaperShuffleEvent(0, UnityEngine.Random.Range(.2f, .25f));
        EventManager.AddEvent(paperSound);
	}

	public void ProcessGameEvent(UIHideItemInfoPanelEvent _event) {
        KingdomManager.interfaceManager.CharInfoPanel.item = null;
        KingdomManager.interfaceManager.CharInfoPanel.RefreshPanel();
    }

    public void ProcessGameEvent(UIShowAdvisorHandPanelEvent _event) {
        // While a PriorityPanelHandler is registered, the request is dropped, not queued.
        if(EventManager.GetHandlerByType(typeof(PriorityPanelHandler)) != null) {
            return;
        }
        // A chained hand panel, flagged by advisorHandChain, bypasses the closed gate.
        if(waitOnAnim && !advisorHandChain) {
			queuedUIEvents.Enqueue(_event);
            lastQueueWasBuilding = false;
        } else {
            // No panel is made if its quest is already complete or another
            // AdvisorHandsPanelHandler exists. In that case the event is dropped and the gate is
            // left as it was.
            if(!KingdomManager.questManager.CompleteQuests.Contains(_event.questType.Type) && EventManager.GetHandlerByType(typeof(AdvisorHandsPanelHandler)) == null) {
                AdvisorHandsPanel.CreateNew(_event.highlightBoxes, _event.handPositions, _event.message, _event.messagePos, _event.closeEventType, _event.onCloseFireEventList, _event.questType);
                if(_event.onShowFireEventList != null) {
                    foreach(GameEvent fireEvent in _event.onShowFireEventList) {
                        EventManager.AddEvent(fireEvent);
                    }
                }
                waitOnAnim = true;
                advisorHandChain = false;
                // onCloseFireEventList is iterated without a null check, so it must be non-null
                // for any panel that gets created.
                foreach(GameEvent closeEvent in _event.onCloseFireEventList) {
                    if(closeEvent.GetType() == typeof(UIShowAdvisorHandPanelEvent)) {
                        advisorHandChain = true;
                        break;
                    }
                }
            }
        }
    }

    public void ProcessGameEvent(UISetCustomFadePanelEvent _event) {
        manager.SetCustomFade(_event.newSprite, _event.pos.x, _event.pos.y);
    }

    public void ProcessGameEvent(UIAnimationStartedEvent _event) {
        if(!waitOnAnim) {
            waitOnAnim = true;
        }
    }

    public void ProcessGameEvent(UIAnimationEndedEvent _event) {
        // The click blocker goes first, then the gate and the building flag reset. Only one queued
        // event is re-posted, so the queue drains one animation at a time. advisorHandChain is not
        // reset here.
        if(clickBlocker != null) { clickBlocker.Destroy(); }
		waitOnAnim = false;
        lastQueueWasBuilding = false;
        if(queuedUIEvents.Count > 0) {
			EventManager.AddEvent(queuedUIEvents.Dequeue());
        }
    }
    
	public virtual void ProcessGameEvent(SetStateEvent _event) {
        if(!checkedMusic) {
            // Added at the end of the event queue rather than processed at once.
            EventManager.AddEventAtEndOfQueue(new MusicKingdomCheckEvent());
            checkedMusic = true;
        }
    }

	public void ProcessGameEvent(UIBuildingSetupEvent _event) {
		// Queued only when the gate is held by something other than a building setup. A setup
		// arriving during another setup runs at once.
		if(waitOnAnim && !lastQueueWasBuilding) {
			queuedUIEvents.Enqueue(_event);
        } else {
			EventManager.AddEvent(new BuildingSetupEvent(_event.building));
			if(clickBlocker == null) {
				clickBlocker = GhostButton.CreateNew(27f, 20f);
				clickBlocker.transform.position = new Vector3(0, 0, -3);
	        }
            lastQueueWasBuilding = true;
            if(queuedUIEvents.Count > 0) {
                // If the queue head is another setup event, it is re-posted now. Example: the
                // queue holds [setupA, setupB, toast] when an animation ends. setupA runs and
                // pulls setupB, which passes the closed gate because lastQueueWasBuilding is true.
                // The toast waits for the next animation end.
                if(queuedUIEvents.Peek().GetType() == typeof(UIBuildingSetupEvent) || queuedUIEvents.Peek().GetType() == typeof(UIDungeonBuildingSetupEvent)) {
                    EventManager.AddEvent(queuedUIEvents.Dequeue());
                }
            }
			waitOnAnim = true;
        }
	}

	public void ProcessGameEvent(UIDungeonBuildingSetupEvent _event) {
		if(waitOnAnim && !lastQueueWasBuilding) {
			queuedUIEvents.Enqueue(_event);
        } else {
			// Same flow as UIBuildingSetupEvent, but it posts a DungeonBuildingSetupEvent.
			EventManager.AddEvent(new DungeonBuildingSetupEvent(_event.building));
			if(clickBlocker == null) {
				clickBlocker = GhostButton.CreateNew(27f, 20f);
				clickBlocker.transform.position = new Vector3(0, 0, -3);
	        }
            lastQueueWasBuilding = true;
            if(queuedUIEvents.Count > 0) {
                if(queuedUIEvents.Peek().GetType() == typeof(UIBuildingSetupEvent) || queuedUIEvents.Peek().GetType() == typeof(UIDungeonBuildingSetupEvent)) {
                    EventManager.AddEvent(queuedUIEvents.Dequeue());
                }
            }
			waitOnAnim = true;
        }
	}

	public void ProcessGameEvent(UIMoveTrophyToastEvent _event) {
		GameEvent trophyEvent = null;
		foreach(GameEvent gameEvent in queuedUIEvents) {
			                // If several trophy toasts are queued, the last one is the one moved.
			                if(gameEvent.GetType() == typeof(UIToastAddEvent) && ((UIToastAddEvent)gameEvent).panel.GetType() == typeof(ToastTrophyPanel)) {
				trophyEvent = gameEvent;
            }
		}
		if(trophyEvent != null) {
			// The queue is rebuilt with the trophy toast first and the others in their old order.
			// Example: [toastA, trophy, setup] becomes [trophy, toastA, setup].
			Queue<GameEvent> newEvents = new Queue<GameEvent>();
			newEvents.Enqueue(trophyEvent);
			while(queuedUIEvents.Count > 0) {
				GameEvent dequeuedEvent = queuedUIEvents.Dequeue();
				if(dequeuedEvent != trophyEvent) {
					newEvents.Enqueue(dequeuedEvent);
                }
			}
			// The old instance is cleared before it is replaced, so any reference taken earlier to
			// the public field now sees an empty queue.
			queuedUIEvents.Clear();
			queuedUIEvents = newEvents;
        }
	}

    public void ProcessGameEvent(BuildingSetGlowEvent _event) {
        foreach(BuildingBase building in KingdomManager.kingdom.Buildings) {
            // Matching is by exact runtime type, not subclass.
            if(building.GetType() == _event.buildingType) {
                building.BuildingButton.SetGlow(_event.glowOn);
            }
        }
        foreach(DungeonBuildingBase building in KingdomManager.kingdom.Dungeons) {
            if(building.GetType() == _event.buildingType) {
                building.BuildingButton.SetGlow(_event.glowOn);
            }
        }
        foreach(QuestBase dynamicBldng in KingdomManager.questManager.CurrentQuests) {
            // For quests, the quest's own type is compared with buildingType, not the type of its
            // building.
            if(dynamicBldng.QuestBuilding != null && dynamicBldng.GetType() == _event.buildingType) {
                dynamicBldng.QuestBuilding.BuildingButton.SetGlow(_event.glowOn);
            }
        }
        // Buildings still waiting in queued UIBuildingSetupEvents get the flag on their Glow
        // property. Queued dungeon setup events are not updated.
        foreach(GameEvent gameEvent in queuedUIEvents) {
            if(gameEvent.GetType() == typeof(UIBuildingSetupEvent) && ((UIBuildingSetupEvent)gameEvent).building.GetType() == _event.buildingType) {
                ((UIBuildingSetupEvent)gameEvent).building.Glow = _event.glowOn;
            }
        }
    }

    public void ProcessGameEvent(ConfirmUpsellEvent _event) {
        List<ButtonBase> buttons = new List<ButtonBase>();
        buttons.Add(PaperTextButton.CreateNew(5f, 1f, "Tell Me More", 1, "fonts/DDCalli_18"));
        // On mouse release, the first button fires SwitchSceneEvent with "UpsellScene". The second
        // button has no event attached here.
        buttons[0].AddEvent(global::InputEventType.MouseRelease, typeof(SwitchSceneEvent), new object[]{ "UpsellScene"});
        buttons.Add(PaperTextButton.CreateNew(4.5f, 1f, "Keep Playing", 2, "fonts/DDCalli_18"));
        SpeechBubblePanel.CreateNew("Are you done playing?\n\nThe full game would save your progress to the cloud ...    \nthe demo can't.", buttons, null, ImageAlign.left, new Vector2(2f, 3f), SpeechBubbleAlign.up, SpeechBubbleType.game_event);
    }

    public void ProcessGameEvent(ConfirmReturnToStartupEvent _event) {
        // On confirm, the panel fires SwitchSceneEvent with the arguments "StartupScene" and true.
        ConfirmationPanel panel = ConfirmationPanel.CreateNew("This will take you back to the start screen.", typeof(SwitchSceneEvent), new object[]{ "StartupScene", true });
        panel.SetButtonText("OK", "Cancel");
    }

	public void ProcessGameEvent(PrepTooltipShowWindowEvent _event) {
        PrepChoicePanel panel = PrepChoicePanel.CreateNew(_event.slot, _event.building, _event.witchPrep);
        // The panel starts level with the button. Its y is then lowered so that y plus panel
        // height stays at or below 20. Example: button y 18 and height 5 gives y 15.
        float yPos = _event.button.transform.position.y;
        // offscreen buffer
        if(yPos + panel.Height > 20f) {
            yPos = 20f - panel.Height;
        }
		// The panel sits 1.5 units to the right of the button, at z -4.
		panel.transform.position = new Vector3(_event.button.transform.position.x + 1.5f, yPos, -4);
        _event.building.SetStateOverlay(KingdomManager.kingdom.CurrentState);
        // The arrow aims at the button's position offset by its half width and half height.
        panel.SetArrow(_event.button.transform.position + new Vector3(_event.button.HalfWidth, _event.button.HalfHeight, 0), AdvisorHandAppearanceEnum.left);
        panel.NormalizePositions();
	}

}
