/*
 * Shows one page of the daily leaderboard in a paper panel. The panel holds paging buttons, sort
 * buttons, a friends/everyone and daily/overall toggle sentence, a loading cover and an attached
 * error popup. PopulatePanel builds the widgets once. RefreshPanel rebinds every button's event
 * from the current rankOffset, totalRanks, myRank and sortColumn and from the handler's
 * showFriends and showOverall flags, so it must run again after any of these change. SetLoading
 * and SetError show their messages through the shared DailyLeaderBoardErrorPanel and then refresh.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class DailyLeaderboardPanel : InfoPanelBase
{
	/// <summary>
	/// Index of the first rank on the shown page. Pages are ten ranks long, and the starting value
	/// of -1 leaves the first and previous buttons disabled.
	/// </summary>
	public int rankOffset = -1;
	/// <summary>
	/// Name of the column whose sort button RefreshPanel shows toggled on.
	/// </summary>
	public string sortColumn = string.Empty;
	
	protected const float tableX = 1f;
	protected const float tableY = 14f;
	protected const float entrySpacing = 1.2f;
	protected const float headerY = 14.75f;
	protected const string headerFont = "fonts/DDcalli_24";
	
	protected int numRows = 10;
	protected int myRank;
	protected int totalRanks;

	protected SpriteBase headerSprite;
	protected TextMeshBase headerText;

	private SpriteBase fadeCover;
	
	protected ButtonBase nextPageButton;
	protected ButtonBase previousPageButton;
	protected ButtonBase lastPageButton;
	protected ButtonBase firstPageButton;
	protected ButtonBase myPageButton;
	protected SpriteBase myPositionIndicator;
	
	protected PaperTextButton closeButton;
	protected PaperTextButton friendsButton;
	protected PaperTextButton overallButton;
	
	private TextMeshBase sentanceBeggining;
	private TextMeshBase sentanceMiddle;
	private TextMeshBase sentanceEnd;
	protected DailyLeaderBoardErrorPanel errorPanel;
	protected Dictionary<string, ColumnSortButton> sortButtons = new Dictionary<string, ColumnSortButton>();
		
	protected override void PopulatePanel ()
	{
		// The error popup gets this panel as its parent, so its Close button also closes the
		// leaderboard.
		errorPanel = DailyLeaderBoardErrorPanel.CreateNew(this);
		
		Color darkishTextColor = new Color(0.24f,0.12f, 0f);
		
		SetBackground(SpriteLoader.GetSpriteLoader().CreatePaperSprite(26.066668f, 18.666666f, SpritePlane.Middle));

		headerText = TextMeshBase.CreateNew("fonts/PortCred_28");
		AddChild(headerText);

		headerSprite = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/LeaderboardAtlas", new Vector4(1, 1, 782, 102), 26.066668f, 3.4f);
		AddChild(headerSprite);
		headerSprite.transform.localPosition = new Vector3(HalfWidth - headerSprite.HalfWidth, Height - headerSprite.Height - 0.25f, -0.1f);

		fadeCover = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Fog", 20,20 , 40f, 20f);
		fadeCover.SetColor(new Color(1,1,1,0.75f), 0);
		
		// Gives the cover a collider so input raycasts can hit it. The cover stays off-screen
		// until SetLoading moves it.
		fadeCover.gameObject.AddComponent(typeof(BoxCollider));
		AddChild (fadeCover);
		fadeCover.MoveOffScreen();

		// X position shared by the column of five paging buttons, 1.5 in from the right edge. The
		// buttons step down 2 units each from y 12.5.
		float col = Width - 1.5f;
		
		firstPageButton = ButtonBase.CreateNew(1.4666667f, 2f, SpriteSheets.LeaderboardSideButtons, 0, 5, 10, 15);
		firstPageButton.ToolTip = TextManager.Text("Leaderboard_TopPageTooltip");
		AddChild(firstPageButton);
		
		previousPageButton = ButtonBase.CreateNew(1.4666667f, 2f, SpriteSheets.LeaderboardSideButtons, 1, 6, 11, 16);
		previousPageButton.ToolTip = TextManager.Text("Leaderboard_PageUpTooltip");
		AddChild(previousPageButton);
		
		myPageButton = ButtonBase.CreateNew(1.4666667f, 2f, SpriteSheets.LeaderboardSideButtons, 2, 7, 12, 17);
		myPageButton.ToolTip = TextManager.Text("Leaderboard_FindMeTooltip");
		AddChild(myPageButton);
		
		nextPageButton = ButtonBase.CreateNew(1.4666667f, 2f, SpriteSheets.LeaderboardSideButtons, 3, 8, 13, 18);
		nextPageButton.ToolTip = TextManager.Text("Leaderboard_PageDownTooltip");
		AddChild(nextPageButton);
		
		lastPageButton = ButtonBase.CreateNew(1.4666667f, 2f, SpriteSheets.LeaderboardSideButtons, 4, 9, 14, 19);
		lastPageButton.ToolTip = TextManager.Text("Leaderboard_BottomPageTooltip");
		AddChild(lastPageButton);
		
		firstPageButton.LocalPosition = 	new Vector3(col, 12.5f, -0.5f);
		previousPageButton.LocalPosition = 	new Vector3(col, 10.5f, -0.5f);
		myPageButton.LocalPosition = 		new Vector3(col, 8.5f, -0.5f);
		nextPageButton.LocalPosition = 		new Vector3(col, 6.5f, -0.5f);
		lastPageButton.LocalPosition = 		new Vector3(col, 4.5f, -0.5f);
		
		closeButton = PaperTextButton.CreateNew(1.5f, 1.5f, "X",  0);
		AddChild(closeButton);
		closeButton.transform.localPosition = new Vector3(Width -  0.5f - closeButton.Width, 0.5f, -0.5f);
		closeButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), new System.Object[]{this});
		
		closeButton.LocalPosition = new Vector3(Width - 1, Height - 1);
		
		myPositionIndicator = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/panels/LeaderboardAtlas", new Vector4(1, 104, 751, 211),  25.033333f, 3.5666666f);
				AddChild(myPositionIndicator);
				myPositionIndicator.MoveOffScreen();
				friendsButton = PaperTextButton.CreateNew(5f, 1f, TextManager.Text("Leaderboard_Friends"), 0);
		AddChild(friendsButton);
		friendsButton.transform.localPosition = new Vector3(0.5f, 0.5f, -0.3f);
		
		overallButton = PaperTextButton.CreateNew(5f, 1f, TextManager.Text("Leaderboard_Daily"), 0);
		AddChild(overallButton);
		overallButton.transform.localPosition = new Vector3(0.5f, 2f, -0.3f);
		
		sentanceBeggining = TextMeshBase.CreateNew("fonts/DDcalli_18");
		sentanceBeggining.Text = TextManager.Text("Leaderboard_SentanceStart");
		AddChild(sentanceBeggining);
		sentanceBeggining.DefaultColor = darkishTextColor;
		
		sentanceMiddle = TextMeshBase.CreateNew("fonts/DDcalli_18");
		sentanceMiddle.Text = TextManager.Text("Leaderboard_SentanceMiddle");		
		AddChild(sentanceMiddle);
		sentanceMiddle.DefaultColor = darkishTextColor;
		
		sentanceEnd = TextMeshBase.CreateNew("fonts/DDcalli_18");
		sentanceEnd.Text = TextManager.Text("Leaderboard_SentanceEnd");
		AddChild(sentanceEnd);
		sentanceEnd.DefaultColor = darkishTextColor;

		// Subtracting half the summed widths of the five pieces, plus 0.5 (half of the four 0.25
		// gaps), centres the whole sentence. Each later piece is then chained 0.25 past the one
		// before it.
		sentanceBeggining.LocalPosition = new Vector3((HalfWidth - sentanceBeggining.HalfWidth - sentanceMiddle.HalfWidth - sentanceEnd.HalfWidth - overallButton.HalfWidth - friendsButton.HalfWidth) - 0.5f, 1.5f);
		friendsButton.AlignWith(sentanceBeggining, sentanceBeggining.Width + 0.25f, 0, 0);
		sentanceMiddle.AlignWith(friendsButton, friendsButton.Width + 0.25f, 0, 0);
		overallButton.AlignWith(sentanceMiddle, sentanceMiddle.Width + 0.25f, 0, 0);
		sentanceEnd.AlignWith(overallButton, overallButton.Width + 0.25f, 0, 0);
	}
	
	public void SetPositionIndicator(int entryIndex)
	{
		// Rows step down by entrySpacing from tableY, so entry 2 puts the indicator at y 14 - 2.4
		// - 1.8 = 9.8.
		myPositionIndicator.LocalPosition = new Vector3(-0.14999998f, tableY - (entryIndex * entrySpacing) - 1.8f, -0.5f);
		myPositionIndicator.NormalisePosition();
	}
	
	/// <summary>
	/// A button above the table's column at _x that sorts the board by _column.
	/// </summary>
	protected void AddSortButton(string _column, float _x)
	{
		ColumnSortButton button = ColumnSortButton.CreateNew(2f, 0.8f, 3073, 0.6f, 0.6f);
		AddChild(button);
		button.LocalPosition = new Vector3(tableX + _x, tableY + 0.1f, -0.3f);
		button.AddEvent(InputEventType.MouseRelease, typeof(SortLeaderboardEvent), _column);
		// A repeated column key replaces the stored button, so RefreshPanel toggles only the
		// latest one.
		sortButtons[_column] = button;
	}

	public override void RefreshPanel ()
	{
		base.RefreshPanel ();

		foreach (var sortButton in sortButtons)
		{
			// At most one button is on, since dictionary keys are unique. If no key matches
			// sortColumn, all are off.
			sortButton.Value.ToggledOn = sortButton.Key == sortColumn;
		}
		
		headerText.transform.localPosition = new Vector3(HalfWidth - headerText.HalfWidth, headerSprite.LocalPosition.y + 3, -0.2f);

		overallButton.Text = (DailyLeaderboardHandler.showOverall? TextManager.Text("Leaderboard_Overall") : TextManager.Text("Leaderboard_Daily"));
		friendsButton.Text = (DailyLeaderboardHandler.showFriends? TextManager.Text("Leaderboard_Friends") : TextManager.Text("Leaderboard_Everyone"));
		
		// Events are cleared and re-added on each refresh because their arguments capture the
		// current offsets and flags. AddEvent stacks handlers, so without the clear, older pages
		// would fire too.
		friendsButton.ClearAllEvents();
		overallButton.ClearAllEvents();
		
		firstPageButton.ClearAllEvents();
		lastPageButton.ClearAllEvents();
		myPageButton.ClearAllEvents();
		nextPageButton.ClearAllEvents();
		previousPageButton.ClearAllEvents();
		
		// The daily/overall button flips showOverall, keeps showFriends and then closes this
		// panel. The friends button below flips showFriends but does not close the panel.
		overallButton.AddEvent(InputEventType.MouseRelease, typeof(ShowLeaderboardEvent), new System.Object[]{DailyLeaderboardHandler.showFriends, !DailyLeaderboardHandler.showOverall,false});
		overallButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), new System.Object[]{this});
		
		friendsButton.AddEvent(InputEventType.MouseRelease, typeof(ShowLeaderboardEvent), new System.Object[]{!DailyLeaderboardHandler.showFriends, DailyLeaderboardHandler.showOverall, false});
		
		firstPageButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardPageEvent), new System.Object[]{0});
		// Enabled from the second page on, that is, for a rankOffset of 10 or more.
		firstPageButton.ButtonEnabled = rankOffset > 9;
		
		nextPageButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardPageEvent), new System.Object[]{rankOffset + 10});
		// With rankOffset 40 and 47 ranks, the test 50 < 47 fails, so the next and last buttons
		// are disabled on the final page.
		nextPageButton.ButtonEnabled = (rankOffset + 10 < totalRanks);
		
		// Passes -1, the same value rankOffset starts at, instead of a computed offset.
		myPageButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardPageEvent), new System.Object[]{-1});
		// Enabled only when myRank lies outside rankOffset to rankOffset + 10, for example rank 35
		// on the page at offset 20.
		myPageButton.ButtonEnabled = (myRank < rankOffset || myRank > (rankOffset + 10));
		
		previousPageButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardPageEvent), new System.Object[]{rankOffset - 10});
		previousPageButton.ButtonEnabled = rankOffset > 9;

		// Offset of the final page: 47 ranks gives ceil(4.7) = 5, so the offset is 5 * 10 - 10 =
		// 40.
		lastPageButton.AddEvent(InputEventType.MouseRelease, typeof(ChangeLeaderboardPageEvent), new System.Object[]{(Mathf.CeilToInt((totalRanks / 10f))) * 10 - 10});
		lastPageButton.ButtonEnabled = (rankOffset + 10 < totalRanks);
		
		transform.localPosition = NormalisePixels(LocalPosition);
		
		nextPageButton.NormalisePosition();
		previousPageButton.NormalisePosition();
		lastPageButton.NormalisePosition();
		firstPageButton.NormalisePosition();
		myPageButton.NormalisePosition();
	}
	
	public override void Destroy ()
	{
		// Unregisters the popup and parks the panel off-screen without calling the base Destroy,
		// so the object and its widgets are kept.
		EventManager.AddEvent(new UIUnregisterPopupPanelEvent(this));
		MoveOffScreen();
	}

	public void SetError(string _message)
	{
		errorPanel.ShowMessage(_message, true);
		// The row count is zeroed before refreshing while the error shows.
		numRows = 0;
		RefreshPanel();
	}
	
	public void SetLoading()
	{
		// Places the fade cover at the world origin, a quarter unit along z from the panel.
		fadeCover.transform.position = new Vector3(0, 0, transform.position.z + 0.25f);

		numRows = 0;
		MoveToCenterOfScreen(-3f);

		// Registers the panel as a popup with the same -3 value it was just centred with.
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(this, -3f, 0.3f));
		// The loading text reuses the error popup without buttons, so it offers no retry or close.
		errorPanel.ShowMessage(TextManager.Text("Leaderboard_Loading"), false);
		
		RefreshPanel();
	}
}
