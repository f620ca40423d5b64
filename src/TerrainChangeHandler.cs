/*
 * Applies terrain edits to grid cells and gets the surrounding tiles reapplied. Each wall or floor
 * change rewrites the cell's flags and marks it and its in-bounds neighbours dirty. It also queues
 * a destruction animation and, when none is pending, one TerrainReApplyEvent at the end of the
 * queue. The terrainClean flag batches these, so many edits in one pass share a single reapply,
 * which resets the flag. Petrifying an enemy turns its cell into a wall with a petrified sprite.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TerrainChangeHandler : GameEventHandler 
{
	#region Constructors

	/// <summary>
	/// True when no TerrainReApplyEvent from this handler is pending. It is cleared when one is
	/// queued and set again when that event is handled.
	/// </summary>
	protected bool terrainClean;
	
	public TerrainChangeHandler() : base(5) 
	{
		typeList.Add(typeof(WallRemoveEvent));
		typeList.Add(typeof(WallAddEvent));
		typeList.Add(typeof(FloorRemoveEvent));
		typeList.Add(typeof(FloorAddEvent));
		typeList.Add(typeof(EnemyPetrifyEvent));
		typeList.Add(typeof(TerrainReApplyEvent));
		typeList.Add(typeof(ForceGridReRenderEvent));
		typeList.Add(typeof(OccupyFlagRemovalEvent));
		
		terrainClean = true;
	}

	#endregion
	
	public virtual void ProcessGameEvent (WallRemoveEvent _event) 
	{
		// Nothing should be stacking walls in here. Fail if not in bounds.
		if(!_event.grid.InBounds(_event.pos.x, _event.pos.y)) { return; }

		GridLevel Level = _event.grid;

		// Clears Destructible and adds Passable while keeping the other flags, unlike
		// WallAddEvent, which replaces the whole set.
		Level.SetGridFlags(_event.pos, (Level.terrain[_event.pos.x,_event.pos.y].Flags) & (~GridFlags.Destructible));
		Level.SetGridFlags(_event.pos, Level.terrain[_event.pos.x,_event.pos.y].Flags | GridFlags.Passable);
        // -1 drops any petrified sprite that EnemyPetrifyEvent stored on this cell.
        Level.terrain[_event.pos.x, _event.pos.y].PetrifiedSpriteNumber = -1;

		// Covers the 3x3 block so neighbouring tiles are reapplied too; cells outside the grid are
		// skipped.
		for(int i = _event.pos.x - 1; i < _event.pos.x + 2; i++) {
			for(int j = _event.pos.y - 1; j < _event.pos.y + 2; j++) {
				if(i >= 0 && i < Level.xBlocks && j >= 0 && j < Level.yBlocks) {
					Level.SetGridFlags(new GridPos(i,j), Level.terrain[i,j].Flags | GridFlags.Dirty);
				}
			}
		}

		// The animation is queued only when the edited grid is the one currently shown.
		if(Level == GameManager.gridManager.CurrentGrid) {
			EventManager.AddEvent(new AnimWallDestructionEvent(_event.pos,0.1f));
		}
		
		if (terrainClean) 
		{
			// Queuing at the end lets edits queued in the meantime land first, so the tileset runs
			// once over all of them.
			EventManager.AddEventAtEndOfQueue(new TerrainReApplyEvent(Level));
			terrainClean = false;
		}
	}
	public virtual void ProcessGameEvent (WallAddEvent _event) 
	{
		GridLevel Level = _event.grid;
		// Replaces every flag with Destructible alone, dropping Passable and any others.
		Level.SetGridFlags(_event.pos, GridFlags.Destructible);

		for(int i = _event.pos.x - 1; i < _event.pos.x + 2; i++) {
			for(int j = _event.pos.y - 1; j < _event.pos.y + 2; j++) {
				if(i >= 0 && i < Level.xBlocks && j >= 0 && j < Level.yBlocks) {
					Level.SetGridFlags(new GridPos(i,j), Level.terrain[i,j].Flags | GridFlags.Dirty);
				}
			}
		}
		
		EventManager.AddEvent(new AnimWallDestructionEvent(_event.pos,0.1f));
		
		if (terrainClean) 
		{
			EventManager.AddEventAtEndOfQueue(new TerrainReApplyEvent(Level));
			terrainClean = false;
		}
	}
	
	
	public virtual void ProcessGameEvent (FloorRemoveEvent _event) 
	{
		// Floor edits act on the current grid, since this event carries only a position.
		GridLevel Level = GameManager.gridManager.CurrentGrid;
		
		Level.SetGridFlags(_event.pos, GridFlags.Flyable);

		for(int i = _event.pos.x - 1; i < _event.pos.x + 2; i++) {
			for(int j = _event.pos.y - 1; j < _event.pos.y + 2; j++) {
				if(i >= 0 && i < Level.xBlocks && j >= 0 && j < Level.yBlocks) {
					Level.SetGridFlags(new GridPos(i,j), Level.terrain[i,j].Flags | GridFlags.Dirty);
				}
			}
		}
		
		EventManager.AddEvent(new AnimWallDestructionEvent(_event.pos,0.1f));
		
		if (terrainClean) 
		{
			EventManager.AddEventAtEndOfQueue(new TerrainReApplyEvent(Level));
			terrainClean = false;
		}
	}
	public virtual void ProcessGameEvent (FloorAddEvent _event) 
	{
		GridLevel Level = GameManager.gridManager.CurrentGrid;
		Level.SetGridFlags(_event.pos, GridFlags.Passable);

		for(int i = _event.pos.x - 1; i < _event.pos.x + 2; i++) {
			for(int j = _event.pos.y - 1; j < _event.pos.y + 2; j++) {
				if(i >= 0 && i < Level.xBlocks && j >= 0 && j < Level.yBlocks) {
					Level.SetGridFlags(new GridPos(i,j), Level.terrain[i,j].Flags | GridFlags.Dirty);
				}
			}
		}
		
		EventManager.AddEvent(new AnimWallDestructionEvent(_event.pos,0.1f));
		
		if (terrainClean) 
		{
			EventManager.AddEventAtEndOfQueue(new TerrainReApplyEvent(Level));
			terrainClean = false;
		}
	}

	public virtual void ProcessGameEvent(EnemyPetrifyEvent _event)
	{
		GridLevel Level = GameManager.gridManager.CurrentGrid;
		GridPos pos = new GridPos(_event.enemy.GridPosX, _event.enemy.GridPosY);
		// The mask splits SpriteNum, e.g. 5125 gives 5 low and 5120 high. A high part of 5120 or
		// 8192 keeps the low part under one of two bases. Anything else gets a random 9 to 11,
		// since Range's integer upper bound is exclusive.
		int spriteWithoutKey = _event.enemy.SpriteNum & 1023;
		int keyWithoutSprite = _event.enemy.SpriteNum & ~1023;

		// WallAddEvent is queued, so the cell's flags change after this handler returns, while the
		// petrified sprite is set immediately below.
		EventManager.AddEvent(new WallAddEvent(Level, pos));

        if (keyWithoutSprite == 5120)
        {
            Level.terrain[_event.enemy.GridPosX, _event.enemy.GridPosY].PetrifiedSpriteNumber = 33792 | spriteWithoutKey;
        }
        else
        {
			if(keyWithoutSprite == 8192)
					Level.terrain[_event.enemy.GridPosX, _event.enemy.GridPosY].PetrifiedSpriteNumber = 34816 | spriteWithoutKey;
			else
            	Level.terrain[_event.enemy.GridPosX, _event.enemy.GridPosY].PetrifiedSpriteNumber = 34816 | UnityEngine.Random.Range(9, 12);
        }
	}

	public virtual void ProcessGameEvent (TerrainReApplyEvent _event) 
	{
		// ReApplyTo returns a count; any positive count plays the break sound, with the flag true
		// above 18.
		int DestructionEvents = _event.grid.Tileset.ReApplyTo(_event.grid);
		if(DestructionEvents > 0) { 
			EventManager.AddEvent(new AudioWallBreakEvent(0, DestructionEvents > 18)); 
		}
		// Resetting the flag lets the next terrain edit queue a fresh reapply.
		terrainClean = true;
	}
	
	public virtual void ProcessGameEvent (ForceGridReRenderEvent _event) 
	{
		// Re-renders every grid in the stack, not just the current one.
		List<GridLevel> list = GameManager.gridManager.GridStack;
		for(int i = 0; i < list.Count; i++)
		{
			list[i].RenderTextures();
		}
	}

	public virtual void ProcessGameEvent (OccupyFlagRemovalEvent _event) 
	{
		for(int i=0;i<_event.grid.xBlocks;i++){
			for (int j=0;j<_event.grid.yBlocks;j++){
				// Clears only Occupied, and only on cells with no enemy, wall or player, leaving
				// all other flags as they were.
				if(!_event.grid.IsEnemy(i,j) &&
					!_event.grid.IsWall(i,j) &&
					!_event.grid.IsPlayer(i,j) &&
					(_event.grid.GetGridFlags(new GridPos(i,j)) & GridFlags.Occupied) > 0)
				{
					_event.grid.SetGridFlags(new GridPos(i,j),_event.grid.GetGridFlags(new GridPos(i,j)) & (~GridFlags.Occupied));
				}
			}
		}
	}
}
