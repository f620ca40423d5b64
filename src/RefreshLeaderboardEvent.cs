/// <summary>
/// Not stored for replay; fetches the shown leaderboard again.
/// </summary>
public class RefreshLeaderboardEvent : GameEvent
{
	public RefreshLeaderboardEvent()
	{
		storeEvent = false;
	}
}
