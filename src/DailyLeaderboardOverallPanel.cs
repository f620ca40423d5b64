/*
 * Fills the shared leaderboard panel with the overall table, made of three sortable columns and a
 * fixed set of entry rows. SetData stores a page of results and its rank bounds. RefreshPanel then
 * writes or clears each row and moves the player's marker onto the row whose rank matches.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The overall leaderboard: streaks and total wins, ten ranks a page.
/// </summary>
public class DailyLeaderboardOverallPanel : DailyLeaderboardPanel
{
	protected List<OverallLeaderboardEntry> entries;
	protected List<LeaderboardOverallData> data;

	public static DailyLeaderboardOverallPanel CreateNew()
	{
		GameObject go = new GameObject("DailyLeaderboardOverallPanel");
		DailyLeaderboardOverallPanel panel = (DailyLeaderboardOverallPanel)go.AddComponent(typeof(DailyLeaderboardOverallPanel));
		panel.PopulatePanel();
		panel.MoveOffScreen();
		return panel;
	}

	protected override void PopulatePanel()
	{
		base.PopulatePanel();
		headerText.Text = TextManager.Text("Leaderboard_OverallHeader");
		AddSortButton(DailyLeaderboardHandler.currentStreakColumnName, 10f);
		AddSortButton(DailyLeaderboardHandler.bestStreakColumnName, 14f);
		AddSortButton(DailyLeaderboardHandler.totalWinsColumnName, 18f);

		entries = new List<OverallLeaderboardEntry>();
		// entries keeps every row built here, even after SetData lowers numRows to the page size.
		for (int i = 0; i < numRows; i++)
		{
			OverallLeaderboardEntry entry = OverallLeaderboardEntry.CreateNew(2f, 10f, 14f, 18f);
			AddChild(entry);
			entry.LocalPosition = new Vector3(tableX, tableY - (i + 1) * entrySpacing, -0.2f);
			entry.ClearLine();
			entries.Add(entry);
		}
	}

	/// <summary>
	/// Shows a page of rows; _myRank is one-based (-1 for none), the rows' ranks zero-based.
	/// </summary>
	public void SetData(List<LeaderboardOverallData> _data, int _myRank, int _totalRanks)
	{
		data = _data;
		myRank = _myRank;
		totalRanks = _totalRanks;
		// For example, a 4-result page with ten rows built gives numRows 4, and rows 4 to 9 are
		// cleared on refresh.
		numRows = Mathf.Min(_data.Count, entries.Count);
		if (_data.Count > 0)
		{
			// On an empty page, rankOffset keeps its previous value.
			rankOffset = _data[0].rank;
		}
		errorPanel.Hide();
		RefreshPanel();
	}

	public override void RefreshPanel()
	{
		base.RefreshPanel();
		myPositionIndicator.MoveOffScreen();
		for (int i = 0; i < entries.Count; i++)
		{
			if (data != null && i < numRows && i < data.Count)
			{
				entries[i].SetLine(data[i]);
				// Row ranks are zero-based and myRank is one-based, so rank 4 matches myRank 5.
				if (data[i].rank + 1 == myRank)
				{
					SetPositionIndicator(i);
				}
			}
			else
			{
				entries[i].ClearLine();
			}
		}
	}
}
