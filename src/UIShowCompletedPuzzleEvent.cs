using Common;

/// <summary>
/// Shows the puzzle the last run completed.
/// </summary>
public class UIShowCompletedPuzzleEvent : GameEvent
{
	public UIShowCompletedPuzzleEvent()
	{
		storeEvent = false;
	}
}
