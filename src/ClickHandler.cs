using UnityEngine;


/// <summary>
/// The ClickHandler handles mouse clicks, right clicks, and events related to such. It's the primary way that the player can move around, attack enemies, and pick up items.
/// </summary>
public class ClickHandler : GameEventHandler
{
	/// <summary>
	/// Holds whatever click handler this one displaced, so it can be put back when this one is
	/// removed; the constructor starts it as null.
	/// </summary>
	protected GameEventHandler oldClickHandler;

	/// <summary>
	/// Set by a NotEnoughManaEvent and cleared once the mouse leaves the failing tile, so the click
	/// that failed to cast does not also fall through into an attack or an enemy radial menu.
	/// </summary>
	protected bool spellJustFailed;
	/// <summary>
	/// The grid tile under the mouse when the spell failed. Null whenever spellJustFailed is false.
	/// </summary>
	protected GridPos spellFailedGridPos;

	/// <summary>
	/// Construct a ClickHandler. (E)
	/// </summary>
	public ClickHandler() : base(1)
	{
		// The base is built with 1, while CrashHandler passes 30, so the two handlers are given
		// different values there.
		oldClickHandler = null;
		//Setting up the TypeList
		typeList.Add(typeof(GridClickEvent));

		typeList.Add(typeof(GridRightClickEvent));

		typeList.Add(typeof(GridDoubleClickEvent));

		typeList.Add(typeof(GridLongClickEvent));
		typeList.Add(typeof(ClickAndDragOffGridBlockEvent));

		typeList.Add(typeof(MouseOverGridEvent));
		typeList.Add(typeof(MouseOverGridDragEvent));

		typeList.Add(typeof(NotEnoughManaEvent));

		typeList.Add(typeof(EnemyPredictionEvent));
		typeList.Add(typeof(UIProcessAttackInfoEvent));
		typeList.Add(typeof(PlayerInteractWithEnemyEvent));

		typeList.Add(typeof(RemoveClickHandlerEvent));

		// Both spell-failure fields begin cleared, so a new handler never inherits a stale failed
		// cast.
		spellJustFailed = false;
		spellFailedGridPos = null;
	}

	public GameEventHandler OldClickHandler { get{ return oldClickHandler; } set{ oldClickHandler = value; } }

	public override void PreAdditionHook()
	{
		base.PreAdditionHook();
		// Reset each time the handler is pushed, so a failure recorded before an earlier removal
		// cannot block attacks after it comes back.
		spellJustFailed = false;
		spellFailedGridPos = null;
	}

	#region ProcessGameEvent

	/// <summary>
	/// Handle PlayerInteractWithEnemyEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A PlayerInteractWithEnemyEvent.
	/// </param>
	public virtual void ProcessGameEvent(PlayerInteractWithEnemyEvent _event)
	{
		//If the enemy is a pacifist, message playerAttack.
		if(_event.enemy.Effects.CheckEffect(typeof(PacifistEffect)))
		{
			// Pacifists are never attacked here; firing the effect's events stands in for the
			// attack.
			PacifistEffect pacifist = (PacifistEffect)_event.enemy.Effects.GetEffectInstance(typeof(PacifistEffect));
			pacifist.FireEvents();
		}
	}

	/// <summary>
	/// Attacks the chosen enemy.  Determines various conditions on if invalid.
	/// </summary>
	/// <param name="_enemy">The enemy to attack.</param>
	private void AttackEnemy(EnemyBase _enemy)
	{
		// An attack only goes through when the inspect panel for this exact enemy is already the
		// top panel. With any other panel on top the click does nothing.
		if(GameManager.interfaceManager.PanelStack.CurrentPanel.GetType() == typeof(EnemyInfoPanel))
		{
			if(((EnemyInfoPanel)GameManager.interfaceManager.PanelStack.CurrentPanel).Enemy == _enemy)
			{
				if(_enemy.Effects.CheckEffect(typeof(PacifistEffect)))
				{
					PacifistEffect pacifist = (PacifistEffect)_enemy.Effects.GetEffectInstance(typeof(PacifistEffect));
					pacifist.FireEvents();
				
				}
				//Check if a spell just failed before attacking/going into wall blast or other ranged spells
				else if(!spellJustFailed)
				{
					// The attack info is built against the live player and enemy at click time and
					// travels with the AttackEvent.
					AttackInfoObject attackInfo = new AttackInfoObject(GameManager.player, _enemy);
					EventManager.AddEvent( new AttackEvent( GameManager.player, _enemy, attackInfo));
				}
			}
		}
		else if(GameManager.interfaceManager.PanelStack.CurrentPanel.GetType() == typeof(EnemySelectedInfoPanel))
		{
			// we assume that the selected panel must be for the same enemy as what the player clicked on
			if(((EnemyInfoPanel)GameManager.interfaceManager.PanelStack.CurrentPanel).Enemy == _enemy)
				GameManager.interfaceManager.PanelStack.CurrentPanel.PlayerInteract();
		}

	}



	/// <summary>
	/// Handle GridClickEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A GridClickEvent.
	/// </param>
	public virtual void ProcessGameEvent(GridClickEvent _event)
	{
		// Every branch below first checks that the grid position is in bounds and revealed, so
		// clicks on unexplored tiles are ignored.
		int x = _event.mousePos.x;
		int y = _event.mousePos.y;

		if(GameManager.gridManager.CurrentGrid.InBounds(x, y)
			&& GameManager.gridManager.CurrentGrid.IsRevealed(x, y))
		{
			//if we've clicked on an enemy
			if(GameManager.gridManager.CurrentGrid.IsEnemy(x, y))
			{

				EnemyBase enemy = GameManager.gridManager.CurrentGrid.GetEnemy(x, y);
				//if we're using a mouse, we should inspect the enemy when we click on it, unless we have an alternate selection scheme
				if(Controls.MouseMode)
				{

					// In the inverted scheme, and in touch mode, a left click on an enemy only
					// selects it. Spoofed clicks queue nothing here, so they cannot open a
					// selection.
					if(InfoCarrier.GetInfoCarrier().EnemySelectButton == EnemySelectEnum.Inverted ||
						Controls.TouchMode) 
					{
						//select and don't attack
						if(!_event.isSpoof) EventManager.AddEvent(new SelectEnemyAtPosEvent(_event.mousePos));
					}
					//move and attack
					else{
						// The move goes to the path manager's current destination, not to the
						// clicked tile, so nothing happens unless a path is already valid. The
						// move event is queued before the attack.
						if(GameManager.interfaceManager.pathManager.IsValid)
						{
							EventManager.AddEvent(new MoveEvent(GameManager.interfaceManager.pathManager.CurrentDestination.x, GameManager.interfaceManager.pathManager.CurrentDestination.y, false));
							AttackEnemy(enemy);
						}
					}
				}

				//if we're using touch, we should inspect the enemy rather than start moving to it
				else if(Controls.TouchMode && !_event.isSpoof)
				{
					//moving on touch is only allowed through mouse events
					EventManager.AddEvent( new SelectEnemyAtPosEvent(_event.mousePos));
				}
					
			}
			else
			{
				//update the path to the mouse cursor if we're on touch mode
				if(Controls.TouchMode)
				{
					// Touch mode has no hover to build a path ahead of time, so the path is
					// generated from the tapped tile first. With a mouse, the path left by the
					// last MouseOverGridEvent is used.
					GameManager.interfaceManager.pathManager.GeneratePath(x, y); 
				}
				if(GameManager.interfaceManager.pathManager.IsValid)
				{
					EventManager.AddEvent(new MoveEvent(GameManager.interfaceManager.pathManager.CurrentDestination.x, GameManager.interfaceManager.pathManager.CurrentDestination.y, false));
				}
			}
		}
	}

	/// <summary>
	/// Handle GridRightClickEvents. (E)
	/// 
	/// </summary>
	/// <param name="_event">
	/// A GridRightClickEvent.
	/// </param>
	public virtual void ProcessGameEvent(GridRightClickEvent _event)
	{
		int x = _event.mousePos.x;
		int y = _event.mousePos.y;

		if(GameManager.gridManager.CurrentGrid.InBounds(x, y)
			&& GameManager.gridManager.CurrentGrid.IsRevealed(x, y)
			&& GameManager.gridManager.CurrentGrid.IsEnemy(x, y))
		{

			EnemyBase enemy = GameManager.gridManager.CurrentGrid.GetEnemy(x, y);

			//if we have our settings on right   is inspect, we should inspect the enemy when we right click it
			if((int)InfoCarrier.GetInfoCarrier().EnemySelectButton == (int)EnemySelectEnum.Default)
			{
				EventManager.AddEvent(new SelectEnemyAtPosEvent(_event.mousePos));
			}
			//if we have right-attack, we should attack the enemy
			else{
				// In the right-attack scheme, the enemy is only attacked when a path already
				// exists, as with left-click attacks.
				if(GameManager.interfaceManager.pathManager.IsValid)
				{
					EventManager.AddEvent(new MoveEvent(GameManager.interfaceManager.pathManager.CurrentDestination.x, GameManager.interfaceManager.pathManager.CurrentDestination.y, false));
					AttackEnemy(enemy);
				}
			}
		}
	}

	/// <summary>
	/// Handle GridDoubleClickEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A GridDoubleClickEvent.
	/// </param>
	public virtual void ProcessGameEvent(GridDoubleClickEvent _event)
	{
		int x = _event.mousePos.x;
		int y = _event.mousePos.y;

		// A double click is accepted when a path exists or when it lands on the player's own tile,
		// which allows picking up or taking stairs in place.
		if(GameManager.gridManager.CurrentGrid.InBounds(x, y)
			&& GameManager.gridManager.CurrentGrid.IsRevealed(x, y)
			&& (GameManager.interfaceManager.pathManager.IsValid || GameManager.player.GridPosX == x && GameManager.player.GridPosY == y))
		{
			bool processStairs = false;
			// Only the first pickup on the tile with an event type is handled, because of the
			// break below, even if it queued nothing.
			foreach(PickupBase pickup in GameManager.gridManager.CurrentGrid.GetPickupList(x, y))
			{
				if(pickup.pickupEventType != null)
				{
					var constructors = pickup.pickupEventType.GetConstructors();
					// The event type's first constructor is assumed to take the pickup as its only
					// argument; any other signature throws here.
					GameEvent myEvent = (GameEvent) constructors[0].Invoke(new object[] {pickup});
					// A pickup panel alone does not pick the item up, so an ItemPickupEvent is
					// queued directly, but only when the inventory can take the item.
					if(myEvent.GetType() == typeof(UIAddPickupPanel))//if it's a panel, we need an ItemPickupEvent, or we won't actually pick up glyphs.
					{
						UIAddPickupPanel panel = (UIAddPickupPanel) myEvent;
						if(GameManager.player.Inventory.CanAddItem(panel.item.item))
						{
							EventManager.AddEvent(new ItemPickupEvent(panel.item.item, (PickupInteraction)pickup));
						}
					}
					if(myEvent.GetType() == typeof(UIAddDungeonStairsPanel))
					{
						// Stairs go to the end of the queue, so events already queued run before
						// the level change.
						EventManager.AddEventAtEndOfQueue(new DungeonStairsEvent( ((DungeonStairsInteraction)pickup) ));
						processStairs = true;
					}

					break;
				}
			}

			//The purpose of this is to automatically update the doubleclick/mouseoverevent radius and FoV ring.
			//If we only AddEvent the MouseOverGridEvent, it will double the effects and look weird for DoubleClick range ring.
			if(Controls.MouseMode || !processStairs) //but not on stairs with touch.
			{
				// Queued at the end rather than added immediately, so the range ring and field of
				// view refresh once, after the click's effects, instead of drawing twice.
				EventManager.AddEventAtEndOfQueue(new MouseOverGridEvent(new GridPos(x,y)));
			}
		}

	}

	/// <summary>
	/// Handle EnemyPredictionEvents. Simulates the player's interaction with the enemy. (E)
	/// </summary>
	/// <param name="_event">
	/// An EnemyPredictionEvent.
	/// </param>
	public virtual void ProcessGameEvent(EnemyPredictionEvent _event)
	{
		//pacifists are interacted with rather than attacked
		if(_event.enemy.Effects.CheckEffect(typeof(PacifistEffect)))
		{
			// These are simulated events, used to preview the outcome. Pacifists are previewed as
			// an interaction, not an attack.
			EventManager.AddSimulatedEvent(new PlayerInteractWithEnemyEvent(GameManager.player, _event.enemy));
		}
		else
		{
			AttackInfoObject attackInfo = new AttackInfoObject(GameManager.player, _event.enemy);
			EventManager.AddSimulatedEvent(new AttackEvent(GameManager.player, _event.enemy, attackInfo));
			// Queued as a normal event, separate from the simulated attack, and sharing the same
			// attack info object.
			EventManager.AddEvent(new SimulateNextAttackEvent(GameManager.player, _event.enemy, attackInfo));
		}
	}


	/// <summary>
	/// Handle MouseOverGridDragEvents (E) You shouldn't have to worry about this. 
	/// Event used for showing the pathManager on touch for mouse-drag
	/// below MouseOver Event will process. 
	/// </summary>
	/// <param name="_event">
	/// A MouseOverGridDragEvent.
	/// </param>
	public virtual void ProcessGameEvent(MouseOverGridDragEvent _event)
	{
		//If there's any other handlers on the stack that deal with mouseover events, we don't want to double up mouseover events.
		if(Controls.TouchMode && !EventManager.HandlerExists<RadialSelectionHandler>())
			EventManager.AddEvent(new MouseOverGridEvent(_event.gridPosTo));
	}

	/// <summary>
	/// Handle MouseOverGridEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A MouseOverGridEvent.
	/// </param>
	public virtual void ProcessGameEvent(MouseOverGridEvent _event)
	{
		InterfaceManager manager = GameManager.interfaceManager;

		// The path is left alone while an item is being dragged, so hovering during a drag does
		// not reroute the hero.
		if(!manager.ItemDragIsHappening)
		{
			//move to 
			manager.pathManager.GeneratePath(_event.gridPos.x, _event.gridPos.y);
		}

		// Panels flagged to close on grid mouse movement are removed on every hover.
		manager.PanelStack.RemovePanels(RemoveOnEnum.MouseGridEvent);

		// The failure flag clears only once the pointer is in bounds on a different tile. Staying
		// on the same tile, or moving off the grid, keeps attacks blocked.
		if(spellJustFailed && GameManager.gridManager.CurrentGrid.InBounds(_event.gridPos))
		{
			if(_event.gridPos != spellFailedGridPos)
			{
				spellJustFailed = false;
				spellFailedGridPos = null;
			}
		}
	}

	/// <summary>
	/// Handles GridLongClickEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A GridLongClickEvent.
	/// </param>
	public virtual void ProcessGameEvent(GridLongClickEvent _event)
	{
		TryShowRadialMenu(_event.clickPos);
	}
	/// <summary>
	/// Handles ClickAndDragOffGridBlockEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A ClickAndDragOffGridBlockEvent.
	/// </param>
	public virtual void ProcessGameEvent(ClickAndDragOffGridBlockEvent _event)
	{
		TryShowRadialMenu(_event.clickPos);
	}

	public void TryShowRadialMenu(GridPos gridPos)
	{
		// Only one radial menu may exist at a time, and only in long-press-and-drag mode, on a
		// revealed in-bounds tile.
		if(EventManager.GetHandlerByType(typeof(RadialSelectionHandler)) == null && InfoCarrier.GetInfoCarrier().RadialMenuMode == RadialModeEnum.LongPressAndDrag &&
			GameManager.gridManager.CurrentGrid.InBounds(gridPos) &&
			GameManager.gridManager.CurrentGrid.IsRevealed(gridPos.x, gridPos.y))
		{
			bool reachable = GameManager.interfaceManager.pathManager.TestReachability(gridPos.x, gridPos.y, true);

			// An unreachable tile still qualifies when the player has a ranged item. Wall targets,
			// however, need real reachability as well.
			if( reachable || GameManager.player.Inventory.HasRangedItem()  )
			{
				if(GameManager.gridManager.CurrentGrid.IsEnemy(gridPos.x, gridPos.y))
				{
					// After a failed cast, no enemy radial menu opens until the pointer leaves
					// that tile.
					if(!spellJustFailed)
						EventManager.AddHandler(new RadialSelectionHandler(gridPos, RadialTargetType.Enemy));
				}
				else if(gridPos.x == GameManager.player.GridPosX && gridPos.y == GameManager.player.GridPosY)
				{

					EventManager.AddHandler(new RadialSelectionHandler(gridPos, RadialTargetType.Player));

				}
				else if(GameManager.gridManager.CurrentGrid.IsWall(gridPos.x, gridPos.y) && reachable &&
					(GameManager.player.Inventory.HasItemType(typeof(WallBlastGlyph)) || GameManager.player.Inventory.HasItemType(typeof(TransmutationSealItem))))
				{
					EventManager.AddHandler(new RadialSelectionHandler(gridPos, RadialTargetType.Wall));
				}
				else if(GameManager.gridManager.CurrentGrid.terrain[gridPos.x, gridPos.y].HasPickupType<ShopInteraction>() && GameManager.player.Inventory.HasItemType(typeof(TranslocationSealItem)))
				{
					EventManager.AddHandler(new RadialSelectionHandler(gridPos, RadialTargetType.Shop));
				}
			}
		}
	}

	/// <summary>
	/// Handle NotEnoughManaEvents. (E)
	/// </summary>
	/// <param name="_event">
	/// A NotEnoughManaEvent.
	/// </param>
	public virtual void ProcessGameEvent(NotEnoughManaEvent _event)
	{
		// The position is the current mouse tile, not the target stored in the event.
		spellJustFailed = true;
		spellFailedGridPos = GameManager.interfaceManager.GetCurrentMouseGridPos();
		// The 0 argument is passed through to the audio event unchanged.
		EventManager.AddEvent( new AudioItemUnableToUseEvent(0));
	}

	#endregion
}
