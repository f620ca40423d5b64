using Common;

/// <summary>
/// The puzzle dungeon has been solved.
/// </summary>
public class PuzzleVictoryEvent : GameEvent
{
	public PuzzleVictoryEvent()
	{
	}
}
