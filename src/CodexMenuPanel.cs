/*
 * Builds the pause and system menu: a header, a centred column of buttons, a row of three
 * window-scale buttons and a settings header. PopulatePanel creates the widgets and wires the
 * events that do not depend on context. RefreshPanel fixes Height, lays everything out from the
 * top down, and then attaches the Retire, Restart and Sync actions. Those actions depend on
 * inGame, the dungeon type and the online login state. CreateNew must set inGame, Width and
 * myParent before PopulatePanel, because the close events wired there take myParent as their
 * argument.
 */
using UnityEngine;

public class CodexMenuPanel : CodexBasePanel
{
	public TextMeshBase lblMenu;
	public TextMeshBase lblSettings;
	public PaperTextButton btnFullscreen;
	public PaperTextButton btn1x;
	public PaperTextButton btn1_5x;
	public PaperTextButton btn2x;
	public PaperTextButton btnSettings;
	public PaperTextButton btnRetire;
	public PaperTextButton btnBackToGame;
	public PaperTextButton btnSync;
	public PaperTextButton btnRestart;
	public PaperTextButton btnQuit;
	public InfoPanelBase myParent;
	public bool inGame;

	/// <summary>
	/// The GameObject is created without a parent, so the caller must attach the returned panel
	/// wherever it should appear.
	/// </summary>
	public static CodexMenuPanel CreateNew(bool _inGame, float _width, InfoPanelBase _parent)
	{
		GameObject newPanel = new GameObject();
		CodexMenuPanel panel = (CodexMenuPanel)newPanel.AddComponent(typeof(CodexMenuPanel));
		panel.inGame = _inGame;
		panel.Width = _width;
		panel.myParent = _parent;

		panel.PopulatePanel();
		panel.RefreshPanel();

		return panel;
	}

	protected override void PopulatePanel()
	{
		// Brownish font colour
		Color defScaleColour = TextManager.DefaultTextColour;

		lblMenu = TextMeshBase.CreateNew("fonts/DDcalli_32");
		AddChild(lblMenu);
		lblMenu.Text = textManager.GetText("Codex_Header_Menu");
		lblMenu.DefaultColor = defScaleColour;

	    btnQuit = PaperTextButton.CreateNew(6, 1, "Exit Game");
        AddChild(btnQuit);
        // Quit is guarded by a confirmation. ConfirmChoiceEvent gets a prompt built from the
        // current profile name, plus QuitGameEvent and an empty argument array to run once the
        // player confirms.
        btnQuit.AddEvent(InputEventType.MouseRelease, typeof(ConfirmChoiceEvent), "Really leave The Kingdom of "+InfoCarrier.GetInfoCarrier().ProfileName+"?\nHow will it survive without your precious administrations?!", typeof(QuitGameEvent), new object[0]);

		// Sync, Retire and Restart get no events here; RefreshPanel attaches theirs depending on
		// whether the menu is in game and on the login state.
		btnSync = PaperTextButton.CreateNew(6, 1, "Cloud Sync");
		AddChild(btnSync);

		btnRetire = PaperTextButton.CreateNew(6, 1, TextManager.getTextManager().GetText("System_Retire"));
		AddChild(btnRetire);

		btnRestart = PaperTextButton.CreateNew( 6, 1, TextManager.getTextManager().GetText("System_RestartRun") );
		AddChild( btnRestart );

		btnSettings = PaperTextButton.CreateNew(6, 1, "Settings");
		AddChild(btnSettings);
		btnSettings.AddEvent(InputEventType.MouseRelease, typeof(UIOpenSettingsPanel));

		btnFullscreen = PaperTextButton.CreateNew(6, 1, TextManager.getTextManager().GetText("System_Fullscreen"));
		AddChild(btnFullscreen);
		btnFullscreen.AddEvent(InputEventType.MouseRelease, typeof(FullscreenToggleEvent));
		// Both events fire on the same release: the toggle first, then closing myParent.
		btnFullscreen.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), myParent);

		// Each of the three scale buttons passes its own factor (1, 1.5 or 2) to ScreenScaleEvent.
		// They also use a smaller font and different size arguments from the column buttons.
		btn1x = PaperTextButton.CreateNew(1.8f, 1, "1x", 2, "fonts/DDcalli_15");
		AddChild(btn1x);
		btn1x.AddEvent(InputEventType.MouseRelease, typeof(ScreenScaleEvent), 1.0f);

		btn1_5x = PaperTextButton.CreateNew(2, 1, "1.5x", 3, "fonts/DDcalli_15");
		AddChild(btn1_5x);
		btn1_5x.AddEvent(InputEventType.MouseRelease, typeof(ScreenScaleEvent), 1.5f);

		btn2x = PaperTextButton.CreateNew(1.8f, 1, "2x", 4, "fonts/DDcalli_15");
		AddChild(btn2x);
		btn2x.AddEvent(InputEventType.MouseRelease, typeof(ScreenScaleEvent), 2.0f);

		btnBackToGame = PaperTextButton.CreateNew(6, 1, TextManager.getTextManager().GetText("System_BackToGame"));
		AddChild(btnBackToGame);
		btnBackToGame.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), myParent);

		lblSettings = TextMeshBase.CreateNew("fonts/DDcalli_32");
		AddChild(lblSettings);
		lblSettings.Text = textManager.GetText("Codex_Header_Settings");
		lblSettings.DefaultColor = defScaleColour;
	}

	public override void PlayerInteract()
	{
	}

	public override void RefreshPanel()
	{
		// Height is set to 15 before base.RefreshPanel so the base sees the final size. lblMenu is
		// placed at y = Height, and every other widget hangs below it.
		Height = 15;

        base.RefreshPanel();

		// Every column button is centred using btnRetire's width. This works because all of them
		// are created with the same size argument of 6. For example, Width 10 and btnRetire.Width
		// 6 give an x of 2.
		float buttonXOffset = Width/2 - btnRetire.Width/2;
		lblMenu.transform.localPosition = new Vector3(Width / 2 - lblMenu.Width / 2, Height, -0.1f);
		btnBackToGame.transform.localPosition = new Vector3(buttonXOffset, lblMenu.transform.localPosition.y - lblMenu.Height - btnBackToGame.Height - 0.5f, -0.1f);
		btnFullscreen.transform.localPosition = new Vector3(buttonXOffset, btnBackToGame.transform.localPosition.y - 0.5f - btnFullscreen.Height, -0.1f);
		// The scale row sits directly under Fullscreen, without the usual 0.5 gap. The 1.5x and 2x
		// buttons follow to the right with 0.2 spacing, so if btn1x.Width is 1.8, the 1.5x button
		// starts 2.0 to its right.
		btn1x.transform.localPosition = new Vector3(buttonXOffset, btnFullscreen.transform.localPosition.y - btn1x.Height, -0.1f);
		btn1_5x.transform.localPosition = new Vector3(btn1x.transform.localPosition.x + btn1x.Width + 0.2f, btn1x.transform.localPosition.y, -0.1f);
		btn2x.transform.localPosition = new Vector3(btn1_5x.transform.localPosition.x + btn1_5x.Width + 0.2f, btn1x.transform.localPosition.y, -0.1f);
		btnSettings.transform.localPosition = new Vector3(buttonXOffset, btn1x.transform.localPosition.y - 0.5f - btnSettings.Height, -0.1f);
		// Retire, Sync and Quit are placed at z -1.0, while the widgets above them use -0.1.
		btnRetire.transform.localPosition = new Vector3(buttonXOffset, btnSettings.transform.localPosition.y-0.5f-btnRetire.Height, -1.0f);
		btnSync.transform.localPosition = new Vector3(buttonXOffset, btnRetire.transform.localPosition.y-0.5f-btnSync.Height, -1.0f);
		btnQuit.transform.localPosition = new Vector3(buttonXOffset, btnSync.transform.localPosition.y-0.5f-btnQuit.Height, -1.0f);

		// In game, Sync is disabled and shifted 50 units left, and Retire is relabelled Surrender.
		// Restart takes the slot directly below Retire once the branches below have set its
		// action.
		if (inGame)
		{
			btnSync.ButtonEnabled = false;
			btnSync.transform.localPosition = new Vector3(btnSync.transform.localPosition.x - 50, btnSync.transform.localPosition.y, btnSync.transform.localPosition.z);
			btnRetire.Text = TextManager.getTextManager().GetText("System_Surrender");
			
			// Cannot retire or restart daily dungeon after first adventure
			if( InfoCarrier.GetInfoCarrier().DailyDungeon )
			{
				// In a daily dungeon only Restart is refused with a message. Retire still
				// surrenders through DungeonDeathExitEvent once the player confirms.
				btnRestart.AddEvent( InputEventType.MouseRelease, typeof( UIShowMessageEvent ), TextManager.getTextManager().GetText( "System_SurrenderDeny" ) );
				btnRetire.AddEvent(InputEventType.MouseRelease, typeof(ConfirmChoiceEvent), TextManager.getTextManager().GetText("System_SurrenderConfirm"), typeof(DungeonDeathExitEvent), new object[0]);
			}
			else
			{
				// The three tutorial dungeon types refuse both Surrender and Restart, unless the
				// run is flagged as a puzzle dungeon. In that case they get the same actions as
				// any other dungeon.
				if(GameManager.gridManager.RootDungeon.GetType() == typeof(TutorialDungeonLiveFire) || 
				   GameManager.gridManager.RootDungeon.GetType() == typeof(TutorialDungeon01) ||
				   GameManager.gridManager.RootDungeon.GetType() == typeof(TutorialDungeon02))
				{
					if(!InfoCarrier.GetInfoCarrier().IsPuzzleDungeon)
					{
						btnRetire.AddEvent( InputEventType.MouseRelease, typeof( UIShowMessageEvent ), TextManager.getTextManager().GetText( "System_SurrenderDeny" ) );
						btnRestart.AddEvent( InputEventType.MouseRelease, typeof( UIShowMessageEvent ), TextManager.getTextManager().GetText( "System_SurrenderDeny" ) );
					}
					else
					{
						btnRetire.AddEvent(InputEventType.MouseRelease, typeof(ConfirmChoiceEvent), TextManager.getTextManager().GetText("System_SurrenderConfirm"), typeof(DungeonDeathExitEvent), new object[0]);
						btnRestart.AddEvent( InputEventType.MouseRelease, typeof( RestartRunEvent ), true, false );
					}
				}
				else
				{
					btnRetire.AddEvent(InputEventType.MouseRelease, typeof(ConfirmChoiceEvent), TextManager.getTextManager().GetText("System_SurrenderConfirm"), typeof(DungeonDeathExitEvent), new object[0]);
					btnRestart.AddEvent( InputEventType.MouseRelease, typeof( RestartRunEvent ), true, false );
				}
			}

			btnRestart.transform.localPosition = new Vector3( buttonXOffset, btnRetire.transform.localPosition.y - 0.5f - btnRestart.Height, -1.0f );
		}
		else
		{
			// Out of game, Sync starts disabled. It is enabled only when TestOnline is set and a
			// username exists. ClearAllEvents then drops its old actions before adding close,
			// SetIgnoreSaveFail(false) and SaveKingdom, in that order.
			btnSync.ButtonEnabled = false;
			if (InfoCarrier.GetInfoCarrier().TestOnline && InfoCarrier.GetInfoCarrier().username != string.Empty)
			{
				btnSync.ButtonEnabled = true;
				btnSync.ClearAllEvents();
				btnSync.AddEvent(InputEventType.MouseClick, typeof(UIClosePanelEvent), myParent);
				btnSync.AddEvent(InputEventType.MouseClick, typeof(SetIgnoreSaveFailEvent), false);
				btnSync.AddEvent(InputEventType.MouseClick, typeof(SaveKingdomEvent), InfoCarrier.GetInfoCarrier().ProfileName, this.GetType());
			}

			btnRetire.Text = TextManager.getTextManager().GetText("System_Logout");
			btnRetire.AddEvent(InputEventType.MouseRelease, typeof(LogoutGameEvent));

			// This is the negation of the Sync condition. When offline or without a username, the
			// Logout action just added is cleared. Retire becomes a Log In button that closes the
			// menu and starts LoginAttemptEvent with empty credentials.
			if (!InfoCarrier.GetInfoCarrier().TestOnline || InfoCarrier.GetInfoCarrier().username == string.Empty)
			{
				btnRetire.ClearAllEvents();
				btnRetire.Text = textManager.GetText("Codex_Settings_Button_LogIn");
				btnRetire.AddEvent(InputEventType.MouseClick, typeof(UIClosePanelEvent), myParent);
				btnRetire.AddEvent(InputEventType.MouseClick, typeof(LoginAttemptEvent), string.Empty, string.Empty, false, true);
			}
			// Out of game Restart gets no event; it is placed at Retire's position, moved 3 units
			// along z.
			btnRestart.transform.localPosition = btnRetire.transform.localPosition + new Vector3( 0, 0, 3 );
		}

		// The scale buttons are enabled only in windowed mode, and the Fullscreen button's label
		// names the mode it will switch to.
		if (Screen.fullScreen)
		{
			btnFullscreen.Text = TextManager.getTextManager().GetText("System_Windowed");
			btn1x.ButtonEnabled = false;
			btn1_5x.ButtonEnabled = false;
			btn2x.ButtonEnabled = false;
		}
		else
		{
			btnFullscreen.Text = TextManager.getTextManager().GetText("System_Fullscreen");
			btn1x.ButtonEnabled = true;
			btn1_5x.ButtonEnabled = true;
			btn2x.ButtonEnabled = true;
		}

		ClearBackground();
	}
}
