/// <summary>
/// Not stored for replay; shows the leaderboard page starting at rankOffset, -1 for the player's
/// own page.
/// </summary>
public class ChangeLeaderboardPageEvent : GameEvent
{
	public int rankOffset;

	public ChangeLeaderboardPageEvent(int _rankOffset)
	{
		rankOffset = _rankOffset;
		storeEvent = false;
	}
}
