using UnityEngine;

/// <summary>
/// Root of the score screen, opened at the end of the GameplayScene by the ScoreHandler. It shows
/// the run kept in the InfoCarrier: the preparations, the stats, the event log with the earnings,
/// and the Continue and Restart buttons. Its buttons and leaderboard panels are reachable
/// statically while the screen exists, and are null otherwise.
/// </summary>
public class ScoreScreenManager : MonoBehaviour
{
	public static PaperTextButton ContinueButton;
	public static PaperTextButton RestartButton;
	public static DailyLeaderboardOverallPanel DailyLeaderboardPanel;
	public static DailyLeaderboardWeekdayPanel WeekdayLeaderboardPanel;

	private void Start()
	{
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		ScoreData scoreData = carrier.ScoreData;
		// The game menu a surrender came from closes with the run.
		foreach (CodexMainPanel menu in FindObjectsOfType<CodexMainPanel>())
			if (menu.Registered)
				menu.Destroy();

		MainStatPanel mainPanel = MainStatPanel.CreateNew(scoreData);
		// the run's statistics, its end among them, go to the game server
		EventManager.AddEvent(new UploadStatAccumulatorEvent());
		mainPanel.MoveToCenterOfScreen(-3f);
		PrepStatPanel prepPanel = PrepStatPanel.CreateNew(scoreData);
		prepPanel.transform.position = mainPanel.transform.position - new Vector3(prepPanel.Width, 0f, 0f);

		TextMeshBase goldText = TextMeshBase.CreateNew("fonts/DDcalli_32");
		goldText.Text = "0";
		MonsterKillStatPanel killPanel = MonsterKillStatPanel.CreateNew(scoreData, carrier.LootData, goldText);
		killPanel.transform.position = mainPanel.transform.position + new Vector3(mainPanel.Width, 0f, 0f);
		goldText.transform.position = killPanel.transform.position + new Vector3(1f, 1f, -1f);

		ContinueButton = PaperTextButton.CreateNew(4f, 1f, TextManager.Text("UI_Continue"), 1);
		ContinueButton.AddEvent(InputEventType.MouseRelease, typeof(LeaveScoreScreenEvent));
		ContinueButton.transform.position = mainPanel.transform.position + new Vector3(mainPanel.Width - 4f, -1.2f, -1f);
		RestartButton = PaperTextButton.CreateNew(4f, 1f, TextManager.Text("System_RestartRun"), 1);
		RestartButton.transform.position = ContinueButton.transform.position - new Vector3(4.5f, 0f, 0f);

		// A daily run is uploaded first; the daily handler sets the buttons while it goes and enables
		// the restart button, then the leaderboard's, once the run is in.
		if (carrier.DailyDungeon)
		{
			EventManager.AddHandler(new DailyLeaderboardHandler());
			DailyLeaderboardPanel = DailyLeaderboardOverallPanel.CreateNew();
			WeekdayLeaderboardPanel = DailyLeaderboardWeekdayPanel.CreateNew();
			RestartButton.AddEvent(InputEventType.MouseRelease, typeof(ShowLeaderboardEvent), false, false);
			EventManager.AddEvent(new EndDailyEvent(scoreData.victory, scoreData.totalXP, GameManager.player.Piety, scoreData.totalDamageDealt));
		}
		else
		{
			RestartButton.AddEvent(InputEventType.MouseRelease, typeof(RestartRunEvent), true, false);
		}
	}

	private void OnDestroy()
	{
		ContinueButton = null;
		RestartButton = null;
		DailyLeaderboardPanel = null;
		WeekdayLeaderboardPanel = null;
	}
}
