using System.Collections.Generic;

/// <summary>
/// An Explorer's-Guild puzzle. A puzzle is made of pieces, each a dungeon to survive; the puzzle
/// is complete once every piece is.
/// </summary>
public class PuzzleBase
{
	protected DungeonBuilderBase dungeon;
	protected bool isComplete;
	protected List<PuzzleBase> puzzleList;

	public DungeonBuilderBase Dungeon { get { return dungeon; } }
	public bool IsComplete { get { return isComplete; } set { isComplete = value; } }
	public List<PuzzleBase> PuzzleList { get { return puzzleList; } }

	/// <summary>
	/// A puzzle with no pieces yet.
	/// </summary>
	public PuzzleBase()
	{
		puzzleList = new List<PuzzleBase>();
	}

	/// <summary>
	/// A piece: one dungeon.
	/// </summary>
	public PuzzleBase(DungeonBuilderBase _dungeon)
	{
		dungeon = _dungeon;
		puzzleList = new List<PuzzleBase>();
	}

	/// <summary>
	/// Asks the pieces: the puzzle becomes complete when it has pieces and all are complete. A piece
	/// is found once a hero came back alive from its dungeon (a run kept there as a victory or an
	/// escape).
	/// </summary>
	public void PollContents()
	{
		if (puzzleList.Count == 0)
		{
			foreach (DungeonBuildingBase building in KingdomManager.kingdom.Dungeons)
			{
				if (dungeon != null && building.DungeonType == dungeon.GetType() && building.DungeonRuns.Exists(run => run.Victory || run.Escape))
				{
					isComplete = true;
				}
			}
			return;
		}
		bool allComplete = true;
		foreach (PuzzleBase piece in puzzleList)
		{
			piece.PollContents();
			if (!piece.IsComplete)
			{
				allComplete = false;
			}
		}
		isComplete = allComplete;
	}
}
