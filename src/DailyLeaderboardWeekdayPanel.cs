/*
 * Fills the shared leaderboard panel with one day's table: four sortable columns, two day arrows
 * and a fixed set of rows. SetData stores a page of results and the day to show. RefreshPanel
 * rewrites the header, rebinds both arrows to the neighbouring offsets, and fills or clears each
 * row. Each row's preparations are worked out again from that row's seed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One day's leaderboard: outcome, damage, XP, piety, time and preparations, ten ranks a page.
/// dayOffset is 0 for today and negative for earlier days.
/// </summary>
public class DailyLeaderboardWeekdayPanel : DailyLeaderboardPanel
{
	public int dayOffset;

	protected List<WeekdayLeaderboardEntry> entries;
	protected List<LeaderboardWeekdayData> data;
	protected DateTime day;
	protected PaperTextButton previousDayButton;
	protected PaperTextButton nextDayButton;

	public static DailyLeaderboardWeekdayPanel CreateNew()
	{
		GameObject go = new GameObject("DailyLeaderboardWeekdayPanel");
		DailyLeaderboardWeekdayPanel panel = (DailyLeaderboardWeekdayPanel)go.AddComponent(typeof(DailyLeaderboardWeekdayPanel));
		panel.PopulatePanel();
		panel.MoveOffScreen();
		return panel;
	}

	protected override void PopulatePanel()
	{
		base.PopulatePanel();
		AddSortButton(DailyLeaderboardHandler.damageColumnName, 13.25f);
		AddSortButton(DailyLeaderboardHandler.xpColumnName, 15.75f);
		AddSortButton(DailyLeaderboardHandler.pietyColumnName, 18.25f);
		AddSortButton(DailyLeaderboardHandler.timeColumnName, 20.75f);
		// the day before and the day after, within the last week
		previousDayButton = PaperTextButton.CreateNew(1.5f, 1.5f, "<", 0);
		previousDayButton.name = "<";
		AddChild(previousDayButton);
		previousDayButton.LocalPosition = new Vector3(1f, Height - 2.5f, -0.5f);
		nextDayButton = PaperTextButton.CreateNew(1.5f, 1.5f, ">", 0);
		nextDayButton.name = ">";
		AddChild(nextDayButton);
		nextDayButton.LocalPosition = new Vector3(Width - 3.5f, Height - 2.5f, -0.5f);

		entries = new List<WeekdayLeaderboardEntry>();
		for (int i = 0; i < numRows; i++)
		{
			WeekdayLeaderboardEntry entry = WeekdayLeaderboardEntry.CreateNew(2.75f, 13.25f, 15.75f, 18.25f, 20.75f);
			AddChild(entry);
			entry.LocalPosition = new Vector3(tableX, tableY - (i + 1) * entrySpacing, -0.2f);
			entry.ClearLine();
			entries.Add(entry);
		}
	}

	/// <summary>
	/// Shows a page of rows for _day; each row's preparations are read against the options its
	/// seed gave that day.
	/// </summary>
	public void SetData(List<LeaderboardWeekdayData> _data, int _myRank, int _totalRanks, DateTime _day)
	{
		data = _data;
		myRank = _myRank;
		totalRanks = _totalRanks;
		// _day is the base date and dayOffset shifts it, so an offset of -2 applied to a Friday
		// shows Wednesday.
		day = _day.AddDays(dayOffset);
		// Rows past the page size are cleared when the panel refreshes.
		numRows = Mathf.Min(_data.Count, entries.Count);
		if (_data.Count > 0)
		{
			rankOffset = _data[0].rank;
		}
		errorPanel.Hide();
		RefreshPanel();
	}

	public override void RefreshPanel()
	{
		// The header names the weekday of the shown day, using the "dddd" format.
		headerText.Text = string.Format(TextManager.Text("Leaderboard_DayHeader"), day.ToString("dddd"));
		base.RefreshPanel();
		myPositionIndicator.MoveOffScreen();
		// Old events are cleared first, so each refresh leaves a single binding on each arrow,
		// carrying the current offset.
		previousDayButton.ClearAllEvents();
		previousDayButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardDayEvent), dayOffset - 1);
		// Offsets run from -6 to 0, seven days in all: the back arrow is disabled at -6 and the
		// forward arrow at 0.
		previousDayButton.ButtonEnabled = dayOffset > -6;
		nextDayButton.ClearAllEvents();
		nextDayButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardDayEvent), dayOffset + 1);
		nextDayButton.ButtonEnabled = dayOffset < 0;
		for (int i = 0; i < entries.Count; i++)
		{
			if (data != null && i < numRows && i < data.Count)
			{
				// The choices are rebuilt from the row's seed, so the entry shows the options that
				// seed gave.
				entries[i].SetLine(data[i], DailyRunHandler.ChooseDailyPrepTypes(data[i].seed));
				// The zero-based row rank plus one is compared with the one-based myRank.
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
