/// <summary>
/// One row of the overall leaderboard as the server sends it.
/// </summary>
public class LeaderboardOverallData
{
	public string name;
	public int rank;
	public int wins;
	public int streak;
	public int streakBest;
	public bool valid;
}
