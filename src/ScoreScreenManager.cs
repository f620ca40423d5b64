using UnityEngine;

/// <summary>
/// Root of the score screen. Its buttons and leaderboard panels are reachable statically while
/// the screen exists, and are null otherwise.
/// </summary>
public class ScoreScreenManager : MonoBehaviour
{
	public static PaperTextButton ContinueButton;
	public static PaperTextButton RestartButton;
	public static DailyLeaderboardOverallPanel DailyLeaderboardPanel;
	public static DailyLeaderboardWeekdayPanel WeekdayLeaderboardPanel;

	private void OnDestroy()
	{
		ContinueButton = null;
		RestartButton = null;
		DailyLeaderboardPanel = null;
		WeekdayLeaderboardPanel = null;
	}
}
