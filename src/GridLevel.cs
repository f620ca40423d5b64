/*
 * Holds one dungeon level as a MonoBehaviour. CreateNew attaches it to a new GameObject and sizes
 * two parallel arrays, indexed [x, y]: one of terrain blocks and one of enemies. Pickups live in
 * each block's own list. Every block starts as a wall until its flags are changed. Some queries
 * check bounds through InBounds, but the setters and flag accessors index directly, so callers
 * must pass in-range coordinates. The random pickers collect clear blocks and draw one of them
 * through Recipe.Range.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One level of a dungeon: its blocks, the enemies standing on them and the pickups lying on them.
/// Walls are blocks that are neither Passable nor Flyable.
/// </summary>
public class GridLevel : MonoBehaviour
{
	public int xBlocks;
	public int yBlocks;
	public GridBlock[,] terrain;
	public float enemyHealthToughness;
	public float enemyDamageToughness;

	protected EnemyBase[,] enemies;
	protected bool isMainDungeon;
	protected Tileset tileset;

	public static GridLevel CreateNew(int _xBlocks, int _yBlocks, bool _isMainDungeon, Tileset _tileset)
	{
		GameObject gridObject = new GameObject("GridLevel");
		GridLevel level = gridObject.AddComponent<GridLevel>();
		level.xBlocks = _xBlocks;
		level.yBlocks = _yBlocks;
		level.isMainDungeon = _isMainDungeon;
		level.tileset = _tileset;
		level.enemyHealthToughness = 1f;
		level.enemyDamageToughness = 1f;
		level.enemies = new EnemyBase[_xBlocks, _yBlocks];
		level.terrain = new GridBlock[_xBlocks, _yBlocks];
		for (int i = 0; i < _xBlocks; i++)
		{
			for (int j = 0; j < _yBlocks; j++)
			{
				// Destructible alone makes IsWall true, so every block of a new level is a wall.
				level.terrain[i, j] = new GridBlock(i, j, GridFlags.Destructible);
			}
		}
		return level;
	}

	public bool IsMainDungeon
	{
		get { return isMainDungeon; }
	}

	public Tileset Tileset
	{
		get { return tileset; }
	}

	public void AddChild(MonoBehaviour _child)
	{
		_child.transform.parent = transform;
	}

	#region blocks

	public bool InBounds(int _x, int _y)
	{
		return _x >= 0 && _y >= 0 && _x < xBlocks && _y < yBlocks;
	}

	public bool InBounds(GridPos _pos)
	{
		return InBounds(_pos.x, _pos.y);
	}

	public GridFlags GetGridFlags(GridPos _pos)
	{
		return terrain[_pos.x, _pos.y].Flags;
	}

	public void SetGridFlags(GridPos _pos, GridFlags _flags)
	{
		terrain[_pos.x, _pos.y].Flags = _flags;
	}

	public bool IsWall(int _x, int _y)
	{
		// A wall is any block with neither Passable nor Flyable. There is no bounds check here, so
		// out-of-range coordinates throw.
		return (terrain[_x, _y].Flags & (GridFlags.Passable | GridFlags.Flyable)) == 0;
	}

	public bool IsPassable(int _x, int _y)
	{
		// InBounds runs first and && stops early, so out-of-range coordinates give false instead
		// of throwing.
		return InBounds(_x, _y) && (terrain[_x, _y].Flags & GridFlags.Passable) != 0;
	}

	public bool IsRevealed(int _x, int _y)
	{
		return InBounds(_x, _y) && terrain[_x, _y].RevealLevel == 2;
	}

	public bool IsHidden(int _x, int _y)
	{
		return InBounds(_x, _y) && terrain[_x, _y].RevealLevel == 1;
	}

	public void PartiallyConcealGrid(int _x, int _y)
	{
		terrain[_x, _y].RevealLevel = 1;
	}

	public bool IsPlayer(int _x, int _y)
	{
		PlayerObject player = GameManager.player;
		// This only counts when this level is the current grid; a player at the same coordinates
		// on another level gives false.
		return player != null && GameManager.gridManager != null && GameManager.gridManager.CurrentGrid == this
			&& player.GridPosX == _x && player.GridPosY == _y;
	}

	/// <summary>
	/// A clear block is passable floor with no enemy, no player and nothing occupying it.
	/// </summary>
	protected bool IsClear(int _x, int _y)
	{
		// IsPassable comes first and also checks bounds, so the enemies index after it cannot go
		// out of range.
		return IsPassable(_x, _y) && !IsWall(_x, _y) && enemies[_x, _y] == null && !IsPlayer(_x, _y)
			&& (terrain[_x, _y].Flags & GridFlags.Occupied) == 0 && terrain[_x, _y].Pickups.Count == 0;
	}

	public int CountClearBlocks()
	{
		int count = 0;
		for (int i = 0; i < xBlocks; i++)
			for (int j = 0; j < yBlocks; j++)
				if (IsClear(i, j))
					count++;
		return count;
	}

	public int CountRevealedWalls()
	{
		int count = 0;
		for (int i = 0; i < xBlocks; i++)
			for (int j = 0; j < yBlocks; j++)
				if (IsRevealed(i, j) && IsWall(i, j) && (terrain[i, j].Flags & GridFlags.Destructible) != 0)
					count++;
		return count;
	}

	/// <summary>
	/// A random clear block, or (-1, -1) when there is none.
	/// </summary>
	public GridPos GetRandomClearGridPos(RandomType _randomType)
	{
		List<GridPos> clear = new List<GridPos>();
		for (int i = 0; i < xBlocks; i++)
			for (int j = 0; j < yBlocks; j++)
				if (IsClear(i, j))
					clear.Add(new GridPos(i, j));
		if (clear.Count == 0)
			return new GridPos(-1, -1);
		// Candidates are gathered in x-then-y order, and one index is drawn through Recipe.Range
		// over 0 and the candidate count.
		return clear[Recipe.Range(0, clear.Count, _randomType)];
	}

	/// <summary>
	/// A random clear block from the nearest ring around _pos that has one. Without _expand only
	/// the eight neighbours are tried. Returns (-1, -1) when nothing is found.
	/// </summary>
	public GridPos GetRandomNearbyClearGridPos(GridPos _pos, bool _expand, RandomType _randomType)
	{
		// Rings are Chebyshev distances: ring 1 is the eight neighbours. With _expand the limit is
		// the larger side, which is enough to reach any block from a position inside the level.
		int maxRing = _expand ? Mathf.Max(xBlocks, yBlocks) : 1;
		for (int ring = 1; ring <= maxRing; ring++)
		{
			List<GridPos> clear = new List<GridPos>();
			for (int i = _pos.x - ring; i <= _pos.x + ring; i++)
			{
				for (int j = _pos.y - ring; j <= _pos.y + ring; j++)
				{
					// The square scan covers (2r+1)^2 cells and keeps only its border. For _pos
					// (5,5) and ring 2, it scans 25 cells and keeps 16. _pos itself is never a
					// candidate.
					if (Mathf.Max(Mathf.Abs(i - _pos.x), Mathf.Abs(j - _pos.y)) == ring && InBounds(i, j) && IsClear(i, j))
						clear.Add(new GridPos(i, j));
				}
			}
			// The first ring with any clear block wins, so a nearer block is always chosen over a
			// farther one.
			if (clear.Count > 0)
				return clear[Recipe.Range(0, clear.Count, _randomType)];
		}
		return new GridPos(-1, -1);
	}

	#endregion

	#region enemies

	public bool IsEnemy(int _x, int _y)
	{
		return InBounds(_x, _y) && enemies[_x, _y] != null;
	}

	public EnemyBase GetEnemy(int _x, int _y)
	{
		if (!InBounds(_x, _y))
			return null;
		return enemies[_x, _y];
	}

	public void SetEnemy(int _x, int _y, EnemyBase _enemy)
	{
		// Neither this method nor RemoveEnemy checks bounds.
		enemies[_x, _y] = _enemy;
	}

	public void RemoveEnemy(int _x, int _y)
	{
		enemies[_x, _y] = null;
	}

	#endregion

	#region pickups

	public List<PickupBase> GetPickupList(int _x, int _y)
	{
		return terrain[_x, _y].Pickups;
	}

	public void AddPickup(int _x, int _y, PickupBase _pickup)
	{
		terrain[_x, _y].Pickups.Add(_pickup);
	}

	public void RemovePickup(int _x, int _y, PickupBase _pickup)
	{
		terrain[_x, _y].Pickups.Remove(_pickup);
	}

	#endregion

	/// <summary>
	/// Marks every block for redrawing and lets the tileset choose the tiles again.
	/// </summary>
	public void RenderTextures()
	{
		for (int i = 0; i < xBlocks; i++)
			for (int j = 0; j < yBlocks; j++)
				terrain[i, j].Flags |= GridFlags.Dirty;
		tileset.ReApplyTo(this);
	}
}
