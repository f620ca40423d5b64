/*
 * Displays one row of the overall leaderboard as five text columns: rank, name, current streak,
 * best streak and total wins. CreateNew fixes the row size before Setup because Setup places each
 * text relative to HalfHeight. SetLine later fills the texts and shows the row.
 */
using UnityEngine;

public class OverallLeaderboardEntry : LeaderboardEntry
{
	private TextMeshBase rankText;
	private TextMeshBase nameText;
	private SpriteBase rankIcon;
	private TextMeshBase bestStreakText;
	private TextMeshBase currentStreakText;
	private TextMeshBase totalWinsText;
	
	public OverallLeaderboardEntry()
	{
	}
	
	public static OverallLeaderboardEntry CreateNew(params float[] columnOffsets)
	{
		GameObject lbObj = new GameObject("Leaderboard Entry");
		OverallLeaderboardEntry leaderboard = lbObj.AddComponent<OverallLeaderboardEntry>();
		
		leaderboard.Width = 22.866667f;
		leaderboard.Height = 1.2f;
		leaderboard.Setup(columnOffsets);

		return leaderboard;
	}
	
	protected override void Setup(float[] columnOffsets)
	{
		rankText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(rankText);
		// Every column uses this vertical placement, offset from the row's half height by the
		// text's own half height. Only the x offsets differ (0.5, 2, 10, 14, 18), and the
		// columnOffsets argument does not move them here.
		rankText.transform.localPosition = new Vector3(0.5f, HalfHeight + rankText.HalfHeight);
		
		nameText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(nameText);
		nameText.transform.localPosition = new Vector3(2f, HalfHeight + nameText.HalfHeight);
		
		currentStreakText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(currentStreakText);
		currentStreakText.transform.localPosition = new Vector3(10f, HalfHeight + currentStreakText.HalfHeight);

		bestStreakText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(bestStreakText);
		bestStreakText.transform.localPosition = new Vector3(14f, HalfHeight + bestStreakText.HalfHeight);			
		
		totalWinsText = TextMeshBase.CreateNew("fonts/PortCred_20", textColour);
		AddChild(totalWinsText);
		totalWinsText.transform.localPosition = new Vector3(18f, HalfHeight + totalWinsText.HalfHeight);

		base.Setup(columnOffsets);
	}
	
	public void SetLine(LeaderboardOverallData _data)
	{
		Visible = true;

		// Rank is stored from zero, so a rank of 0 displays as 1.
		rankText.Text = (_data.rank+1).ToString();
		nameText.Text = _data.name;
		currentStreakText.Text = _data.streak.ToString();
		bestStreakText.Text = _data.streakBest.ToString();
		totalWinsText.Text = _data.wins.ToString();
	}
}
