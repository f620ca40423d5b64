/// <summary>
/// Not stored for replay; shows the friends or global, overall or weekday leaderboard.
/// resetToDefaults also resets the page and sort.
/// </summary>
public class ShowLeaderboardEvent : GameEvent
{
	public bool showFriends;
	public bool showOverall;
	public bool resetToDefaults;

	/// <summary>
	/// Resets to the defaults.
	/// </summary>
	public ShowLeaderboardEvent(bool _showFriends, bool _showOverall)
	{
		showFriends = _showFriends;
		showOverall = _showOverall;
		resetToDefaults = true;
		storeEvent = false;
	}

	public ShowLeaderboardEvent(bool _showFriends, bool _showOverall, bool _resetToDefaults)
	{
		showFriends = _showFriends;
		showOverall = _showOverall;
		resetToDefaults = _resetToDefaults;
		storeEvent = false;
	}
}
