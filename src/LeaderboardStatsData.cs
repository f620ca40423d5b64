using System;

/// <summary>
/// The player's daily-run record as the server sends it.
/// </summary>
public class LeaderboardStatsData
{
	public int streak;
	public int streakBest;
	public int attemptStreak;
	public int attempts;
	public int wins;
	public DateTime lastPlayed;
	public DateTime currentDate;
}
