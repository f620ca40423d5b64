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
	/// Asks the pieces: the puzzle becomes complete when it has pieces and all are complete.
	/// </summary>
	public void PollContents()
	{
		if (puzzleList.Count == 0)
		{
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
