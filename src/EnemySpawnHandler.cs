/*
 * Spawns enemies onto a level, tracks main-dungeon bosses, and handles deaths, quiet removals and
 * indicator checks. A spawn first resolves a free tile, then builds the enemy by type, applies
 * toughness and places it in the grid. Boss types recorded on spawn are removed as those bosses
 * die, and the death of the last tracked boss triggers the victory events and the boss exit. The
 * constructor captures a ViciousToken preparation once, and that token overrides toughness on
 * every later spawn.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

// Handles logic for seeing certain events and then messing with the unit's behavior

public class EnemySpawnHandler : GameEventHandler {

    /// <summary>
    /// When false, a tracked boss loses its drop item on death.
    /// </summary>
    public bool trophyDrops;

    /// <summary>
    /// One entry is added for each boss spawned in the main dungeon without ReviveEffect;
    /// List.Remove takes out one matching entry per death, so several bosses of the same type are
    /// counted separately.
    /// </summary>
    public List<Type> bossList;
    public ViciousToken viciousToken;

    public EnemySpawnHandler() : base(3)
    {
        bossList = new List<Type>();
        trophyDrops = true;
        typeList.Add(typeof(EnemySpawnEvent));
		typeList.Add(typeof(EnemyDeathEvent));
		typeList.Add(typeof(EnemyQuietRemoveEvent));
		typeList.Add(typeof(EnemyEvaluateIndicatorEvent));
		// Matching is by exact type; if several ViciousToken slots exist, the last one is kept.
		foreach (BuildingSlot slot in InfoCarrier.GetInfoCarrier().Preparations)
		{
			if (slot.GetType() == typeof(ViciousToken))
			{
				viciousToken = (ViciousToken)slot;
			}
		}
    }

	public virtual void ProcessGameEvent(EnemyEvaluateIndicatorEvent _event)
	{
		// Qualifies only enemies on tiles that are neither revealed nor hidden; the new indicator
		// is not stored by this method.
		if (!_event.enemy.ParentLevel.IsRevealed(_event.enemy.GridPosX, _event.enemy.GridPosY) &&
		    !_event.enemy.ParentLevel.IsHidden(_event.enemy.GridPosX, _event.enemy.GridPosY))
		{
			_event.qualify = true;
			GenericEnemyIndicator enemyPotentialIndicator = new GenericEnemyIndicator(_event.enemy.ParentLevel, _event.enemy.GridPosX, _event.enemy.GridPosY);
		}
	}

	public virtual void ProcessGameEvent(EnemyQuietRemoveEvent _event)
	{
		_event.enemy.Kill();
		_event.enemy.ParentLevel.RemoveEnemy(_event.enemy.GridPosX, _event.enemy.GridPosY);
	}
	
    public virtual void ProcessGameEvent(EnemySpawnEvent _event)
    {
		// A gridX of -1 means no position was given; a random clear tile is chosen, and if none
		// exists (x of -1) the enemy is not spawned.
		if (_event.gridX == -1)
		{
			GridPos spawnPos = _event.parentLevel.GetRandomClearGridPos(RandomType.EnemyPlacement);
			if (spawnPos.x == -1)
			{
				return;
			}
			_event.gridX = spawnPos.x;
			_event.gridY = spawnPos.y;
		}

		bool pickupBlocked = false;
		foreach (PickupBase pickup in _event.parentLevel.GetPickupList(_event.gridX, _event.gridY))
		{
			if (pickup.GetType() == typeof(SpawnBlocker))
			{
				pickupBlocked = true;
			}
		}

        // Retries until the tile has no enemy, player, wall or SpawnBlocker pickup. Normally a
        // nearby clear tile is tried, but a SpawnBlocker causes a jump to any random clear tile; a
        // level with no clear blocks aborts the spawn.
        while (_event.parentLevel.IsEnemy(_event.gridX, _event.gridY) || _event.parentLevel.IsPlayer(_event.gridX, _event.gridY) || _event.parentLevel.IsWall(_event.gridX, _event.gridY) || pickupBlocked)
        {
            // pick another random location and repeat until we are able to place the enemy
			
			if (_event.parentLevel.CountClearBlocks() > 0)
			{
            	GridPos randomPos = _event.parentLevel.GetRandomNearbyClearGridPos(new GridPos(_event.gridX, _event.gridY), true, RandomType.EnemyPlacement);
				if (pickupBlocked)
				{
					randomPos = _event.parentLevel.GetRandomClearGridPos(RandomType.EnemyPlacement);
				}
            	_event.gridX = randomPos.x;
            	_event.gridY = randomPos.y;
			}
			else
			{
				return;
			}
			pickupBlocked = false;
			foreach (PickupBase pickup in _event.parentLevel.GetPickupList(_event.gridX, _event.gridY))
			{
				if (pickup.GetType() == typeof(SpawnBlocker))
				{
					pickupBlocked = true;
				}
			}
        }
		
		// The event's level is the only constructor argument. Setup runs before toughness is
		// applied, and a ViciousToken replaces the level's toughness with 2 for health and 1.6 for
		// damage.
		EnemyBase MyEnemy = (EnemyBase)InstanceBuilder.Build(_event.enemyType, new object[1]{_event.level});
		MyEnemy.Setup();
		MyEnemy.ToughnessHealth = _event.parentLevel.enemyHealthToughness;
		MyEnemy.ToughnessDamage = _event.parentLevel.enemyDamageToughness;
		if (viciousToken != null)
		{
			MyEnemy.ToughnessHealth = 2f;
			MyEnemy.ToughnessDamage = 1.6f;
		}
		MyEnemy.ApplyToughness();
		// A drop item set by the enemy itself takes precedence over the event's drop item.
		if (MyEnemy.DropItem == null)
		{
			MyEnemy.DropItem = _event.dropItem;
		}
        MyEnemy.PlaceInGrid(_event.parentLevel, _event.gridX, _event.gridY);
        if (MyEnemy.IsBoss && MyEnemy.ParentLevel.IsMainDungeon &&
            !MyEnemy.Effects.CheckEffect(typeof(ReviveEffect)))
		{
			bossList.Add(MyEnemy.GetType());
		}
		// The built enemy's actual level is written back so later readers of the event see it.
		_event.level = MyEnemy.Level;
    }

    public virtual void ProcessGameEvent(EnemyDeathEvent _event){
        GridLevel glAux = _event.enemy.ParentLevel;

        // Only bosses tracked at spawn take part; other deaths skip straight to the mouse-over
        // refresh.
        if (bossList.Contains(_event.enemy.GetType()))
        {
			bossList.Remove(_event.enemy.GetType());
			PickupHandler pickups = (PickupHandler)EventManager.GetHandlerByType(typeof(PickupHandler));
            if (!trophyDrops)
            {
                _event.enemy.DropItem = null;
            }
			else if (_event.enemy.DropItem != null && _event.enemy.DropItem.GetType().IsSubclassOf(typeof(MonsterHeadItem)))
            {
				pickups.trophySpawned ++;
			}
			// Last tracked boss: plays the kill animation, schedules the trophy highlight on a
			// timer of 3, and sets trophyExit. It spawns the exit unless the drop is a
			// MonsterHeadItem subclass, then queues the audio and the player, dungeon and puzzle
			// victory events.
			if (bossList.Count <= 0)
			{
				// Render an effect
                EventManager.AddEvent(new AnimBossKillEvent(new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY), 0));
				TimerObject.CreateNew(3, new AnimTrophyHighlightEvent(_event.enemy.ParentLevel, new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY), 0));
				
				pickups.trophyExit = true;
                if (_event.enemy.DropItem != null)
                {
					if (!_event.enemy.DropItem.GetType().IsSubclassOf(typeof(MonsterHeadItem)))
					{
						
                    	EventManager.AddEvent(new DungeonBossExitSpawnEvent(glAux, new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY)));
					}
                }
                else
                {
                    EventManager.AddEvent(new DungeonBossExitSpawnEvent(glAux, new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY)));
				}
				EventManager.AddEvent(new AudioBossKillEvent(0));
                //If we are on a puzzle level, spawn player victory, so the player still gets their trophy.
                EventManager.AddEvent(new PlayerVictoryEvent());
                EventManager.AddEvent(new DungeonVictoryEvent());
                EventManager.AddEvent(new PuzzleVictoryEvent());
            }
			else 
			{
				if (trophyDrops)
				{
					// While other tracked bosses remain, a boss with no drop leaves 25 gold on its
					// tile.
					if (_event.enemy.DropItem == null)
					{
						// make it less obvious which boss dropped the trophy
			            EventManager.AddEvent(new GoldSpawnEvent(glAux, new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY), 25));
					}
				}
			}
        }
		// Queued for every enemy death, boss or not.
		EventManager.AddEvent(new RefreshMouseOverGridEvent());
    }
}
