using Common;

/// <summary>
/// Sorts the leaderboard by a column.
/// </summary>
public class SortLeaderboardEvent : GameEvent
{
	public string sortColumn;

	public SortLeaderboardEvent(string _sortColumn)
	{
		sortColumn = _sortColumn;
		storeEvent = false;
	}
}
