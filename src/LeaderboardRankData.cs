/// <summary>
/// The player's own rank and the size of the board; myRank is -1 when the player has none.
/// </summary>
public class LeaderboardRankData
{
	public int myRank;
	public int totalRanks;
}
