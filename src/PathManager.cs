using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Finds the player's path on the current grid with AStar. A path runs over revealed, passable
/// blocks free of enemies; the destination block itself may be anything. When the destination
/// cannot be entered (an enemy, a wall), the player stops on the block before it.
/// </summary>
public class PathManager
{
	protected List<GridBlock> path;
	protected GridPos currentDestination;

	public PathManager()
	{
		path = null;
		currentDestination = new GridPos();
	}

	public bool IsValid
	{
		get { return path != null; }
	}

	public GridPos CurrentDestination
	{
		get { return currentDestination; }
	}

	public void GeneratePath(int _x, int _y)
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		path = FindPath(level, _x, _y);
		currentDestination = new GridPos();
		if (path == null)
			return;

		GridBlock last = path[path.Count - 1];
		if (!CanEnter(level, last.x, last.y) && path.Count > 1)
			last = path[path.Count - 2];
		currentDestination = new GridPos(last.x, last.y);
	}

	/// <summary>
	/// Whether the player can get to (_x, _y); with _adjacentIsEnough a block the player can only
	/// stand next to (an enemy, a wall) counts as reachable.
	/// </summary>
	public bool TestReachability(int _x, int _y, bool _adjacentIsEnough)
	{
		GridLevel level = GameManager.gridManager.CurrentGrid;
		if (!level.InBounds(_x, _y))
			return false;
		if (!_adjacentIsEnough && !CanEnter(level, _x, _y))
			return false;
		return FindPath(level, _x, _y) != null;
	}

	public List<GridBlock> FindNeighbors(GridLevel _level, GridBlock _current, GridBlock _destination)
	{
		List<GridBlock> neighbors = new List<GridBlock>();
		for (int i = -1; i < 2; i++)
		{
			for (int j = -1; j < 2; j++)
			{
				if (i == 0 && j == 0)
					continue;
				int x = _current.x + i;
				int y = _current.y + j;
				if (!_level.InBounds(x, y))
					continue;
				GridBlock block = _level.terrain[x, y];
				if (block == _destination || (_level.IsRevealed(x, y) && CanEnter(_level, x, y)))
					neighbors.Add(block);
			}
		}
		return neighbors;
	}

	/// <summary>
	/// Straight-line distance, so the estimate never exceeds the real cost.
	/// </summary>
	public float DistanceCostEstimate(GridLevel _level, GridBlock _from, GridBlock _destination)
	{
		return Vector2.Distance(new Vector2(_from.x, _from.y), new Vector2(_destination.x, _destination.y));
	}

	protected bool CanEnter(GridLevel _level, int _x, int _y)
	{
		return _level.IsPassable(_x, _y) && !_level.IsEnemy(_x, _y);
	}

	protected List<GridBlock> FindPath(GridLevel _level, int _x, int _y)
	{
		PlayerObject player = GameManager.player;
		if (!_level.InBounds(_x, _y) || !_level.InBounds(player.GridPosX, player.GridPosY))
			return null;
		return AStar.Search(_level, _level.terrain[player.GridPosX, player.GridPosY], _level.terrain[_x, _y]);
	}
}
