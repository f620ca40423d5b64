/*
 * Shows a leaderboard message in a popup on behalf of a parent panel, with optional Retry and
 * Close buttons. CreateNew builds the popup and parks it off-screen. ShowMessage sizes it to the
 * text, centres it and registers it as a popup, and Hide undoes that.
 */
using System;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;

public class DailyLeaderBoardErrorPanel : InfoPanelBase
{
	protected TextMeshBase messageText;
	protected PaperTextButton retryButton;
	protected PaperTextButton closeButton;

	private InfoPanelBase parentPanel;
		
	public DailyLeaderBoardErrorPanel ()
	{
	}

	public static DailyLeaderBoardErrorPanel CreateNew(InfoPanelBase _parentPanel)
	{
		DailyLeaderBoardErrorPanel panel = new GameObject("Leaderboard Error Panel").AddComponent<DailyLeaderBoardErrorPanel>();
		
		// Must be set before PopulatePanel, because the Close button captures parentPanel as an
		// event argument when it is built.
		panel.parentPanel = _parentPanel;
		panel.PopulatePanel();
		panel.Visible = true;
		panel.RefreshPanel();
		// The popup stays hidden off-screen until ShowMessage is called.
		panel.MoveOffScreen();
		
		return panel;
	}
	
	protected override void PopulatePanel ()
	{
		base.PopulatePanel();
		
		messageText = TextMeshBase.CreateNew ("fonts/DDcalli_18");
		AddChild(messageText);
		messageText.DefaultColor = new Color(0.24f,0.12f, 0f);

		retryButton = PaperTextButton.CreateNew(4f, 1f, "Retry", 0);
		AddChild(retryButton);
		retryButton.AddEvent(InputEventType.MouseRelease, typeof(RefreshLeaderboardEvent), null);

		closeButton = PaperTextButton.CreateNew(4f, 1f, "Close", 0);
		AddChild(closeButton);
		// Close fires two close events: one for this popup and one for the parent panel.
		closeButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), new System.Object[]{this});
		closeButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), new System.Object[]{parentPanel});
	}

	public void ShowMessage(string _text, bool _showButtons)
	{
		messageText.Text = _text;
		
		// Height grows with the text, plus room for the button row when it is shown. A 2-unit
		// message with 1-unit buttons gives 2 + 1 + 1 + 0.25 = 4.25.
		float newHeight = messageText.Height + 1f;
		
		if(_showButtons)
			newHeight += retryButton.Height + 0.25f;
		
		SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(messageText.Width + 2f, newHeight, 0));
		
		
		messageText.LocalPosition = new Vector3((HalfWidth - messageText.HalfWidth), Height - 0.5f, 0);
		// The buttons sit 0.25 either side of the centre. When they are not wanted they are moved
		// to (-100, -100) rather than disabled.
		retryButton.LocalPosition = _showButtons? new Vector3(HalfWidth - retryButton.Width - 0.25f, 0.5f) : new Vector3(-100f,-100f, 0);
		closeButton.LocalPosition = _showButtons? new Vector3(HalfWidth + 0.25f, 0.5f) : new Vector3(-100f,-100f, 0);
		
		MoveToCenterOfScreen(-10f);
		
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(this, 0.3f));
	}
	
	public void Hide()
	{
		MoveOffScreen();
		EventManager.AddEvent(new UIUnregisterPopupPanelEvent(this));
	}
}
