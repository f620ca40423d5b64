/// <summary>
/// One row of a day's leaderboard as the server sends it.
/// </summary>
public class LeaderboardWeekdayData
{
	public string name;
	public int rank;
	public bool victory;
	public int seed;
	public int preps;
	public int time;
	public int xp;
	public int damage;
	public int piety;
	public bool valid;
}
