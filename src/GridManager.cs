using System.Collections.Generic;

/// <summary>
/// The levels of the current dungeon: the root dungeon's level first, then each sub-level entered
/// by stairs. CurrentGrid is the one the player stands on.
/// </summary>
public class GridManager
{
	protected List<GridLevel> gridStack;
	protected GridLevel currentGrid;
	protected DungeonBuilderBase rootDungeon;

	public GridManager(DungeonBuilderBase _rootDungeon)
	{
		rootDungeon = _rootDungeon;
		gridStack = new List<GridLevel>();
	}

	public DungeonBuilderBase RootDungeon
	{
		get { return rootDungeon; }
	}

	public List<GridLevel> GridStack
	{
		get { return gridStack; }
	}

	public GridLevel CurrentGrid
	{
		get { return currentGrid; }
	}

	public void SetCurrentGrid(GridLevel _level)
	{
		if (!gridStack.Contains(_level))
			gridStack.Add(_level);
		currentGrid = _level;
	}
}
