/// <summary>
/// Not stored for replay; shows the weekday leaderboard of the day at dayOffset.
/// </summary>
public class ChangeLeaderboardDayEvent : GameEvent
{
	public int dayOffset;

	public ChangeLeaderboardDayEvent(int _dayOffset)
	{
		dayOffset = _dayOffset;
		storeEvent = false;
	}
}
