using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Root of the startup scene. It sets up the managers and the startup handlers, restores the
/// window and volume settings, then checks for a saved login and an update. SetState shows the
/// screen of each state: the scene's PlayPanel, ChooseProfilePanel and DeleteProfilePanel are
/// kept (other code finds them by name) and moved on or off the screen; the rest is built here.
/// </summary>
public class StartupManager : MonoBehaviour
{
	public static EventManager eventManager;
	public static DailyPreparationPanel dailyPreparationPanel;

	private static StartupScreenStates state = StartupScreenStates.loading;
	private static StartupManager currentManager;

	private InfoPanelBase playPanel;
	private InfoPanelBase chooseProfilePanel;
	private InfoPanelBase deleteProfilePanel;
	private InfoPanelBase statePanel;
	private List<TextEntry> entries = new List<TextEntry>();
	private PaperTextButton submitButton;
	private Type submitEvent;
	private string submitted;

	public static StartupScreenStates State
	{
		get { return state; }
	}

	private void Awake()
	{
		state = StartupScreenStates.loading;
		currentManager = this;
		playPanel = GameObject.Find("PlayPanel").GetComponent<StartupPlayPanel>();
		chooseProfilePanel = GameObject.Find("ChooseProfilePanel").GetComponent<StartupChooseProfilePanel>();
		deleteProfilePanel = GameObject.Find("DeleteProfilePanel").GetComponent<StartupDeleteProfilePanel>();

		// The music and Steam live on across scenes; the kingdom reuses them.
		if (GameObject.Find("MusicManager") == null)
		{
			new GameObject("MusicManager").AddComponent(typeof(MusicManager));
		}
		if (GameObject.Find("Steamworks") == null)
		{
			new GameObject("Steamworks").AddComponent(typeof(Steamworks));
		}
		new GameObject("RenderManager").AddComponent(typeof(RenderManager));
		new GameObject("Sound Manager").AddComponent(typeof(SoundManager));
		VolumeStatusPanel.CreateNew();

		GameObject evntGO = new GameObject();
		evntGO.name = "EventManager";
		eventManager = (EventManager)evntGO.AddComponent(typeof(EventManager));

		EventManager.AddHandler(new StartupSystemHandler());
		EventManager.AddHandler(new StartupInterfaceHandler());
		EventManager.AddHandler(new DailyRunHandler());
		EventManager.AddHandler(new SaveLoadHandler());
		EventManager.AddHandler(new SoundHandler());
		EventManager.AddHandler(new MusicHandler());
		EventManager.AddHandler(new MouseOverHandler());

		InfoCarrier.LoadPlayerPrefs();
		if (PlayerPrefs.GetFloat("resMultiplier", 0f) > 0f)
		{
			EventManager.AddEvent(new ScreenScaleEvent(PlayerPrefs.GetFloat("resMultiplier")));
		}
		if (PlayerPrefs.GetInt("fullscreen", 0) > 0 && !Screen.fullScreen)
		{
			EventManager.AddEvent(new FullscreenToggleEvent());
		}

		dailyPreparationPanel = DailyPreparationPanel.CreateNew();

		EventManager.AddEvent(new CleanInfoCarrierEvent());
		EventManager.AddEvent(new CheckSavedLoginEvent());
		EventManager.AddEvent(new CheckForUpdateEvent());
		EventManager.AddEvent(new SetStartupStateEvent(StartupScreenStates.entry));
	}

	private void OnDestroy()
	{
		if (currentManager == this)
		{
			currentManager = null;
		}
	}

	/// <summary>
	/// Records which startup screen is current and shows it.
	/// </summary>
	public static void SetState(StartupScreenStates _state)
	{
		state = _state;
		Debug.Log("Startup screen: " + _state);
		if (currentManager != null)
		{
			currentManager.ShowState();
		}
	}

	private void ShowState()
	{
		if (statePanel != null)
		{
			statePanel.Destroy();
		}
		statePanel = null;
		entries.Clear();
		submitButton = null;
		Place(playPanel, state == StartupScreenStates.entry, new Vector3(0f, -4.5f, -1f));
		Place(chooseProfilePanel, state == StartupScreenStates.profile_choose, new Vector3(0f, -4.5f, -1f));
		Place(deleteProfilePanel, state == StartupScreenStates.profile_delete, new Vector3(0f, 0f, -1f));
		InfoCarrier carrier = InfoCarrier.GetInfoCarrier();
		bool loggedIn = carrier.username != string.Empty && carrier.passwordHash != string.Empty;
		switch (state)
		{
		case StartupScreenStates.entry:
			statePanel = NewPanel("EntryPanel", null,
				"Startup_Play", typeof(LoginAttemptEvent), new object[] { string.Empty, string.Empty, false },
				"Startup_Profiles", typeof(UILoadProfilePanelEvent), null,
				loggedIn ? "System_Logout" : "Codex_Settings_Button_LogIn", loggedIn ? typeof(LogoutGameEvent) : typeof(LoginAttemptEvent), loggedIn ? null : new object[] { string.Empty, string.Empty, false, true },
				"Codex_Header_Settings", typeof(UIOpenSettingsPanel), null,
				"Startup_Soundtrack", typeof(FindSoundTrackEvent), null,
				"Startup_LinkAndroid", typeof(LinkAndroidAttemptEvent), null,
				"Startup_LinkIOS", typeof(LinkIOSAttemptEvent), null,
				"Startup_Quit", typeof(QuitGameEvent), null);
			break;
		case StartupScreenStates.login:
			entries.Add(TextEntry.CreateNew("UserEntry", 6f, false));
			entries.Add(TextEntry.CreateNew("PasswordEntry", 6f, true));
			statePanel = NewPanel("LoginPanel", "Startup_LoginHeader",
				"Codex_Settings_Button_LogIn", typeof(LoginAttemptEvent), null,
				"Startup_Back", typeof(SetStartupStateEvent), new object[] { StartupScreenStates.entry });
			submitEvent = typeof(LoginAttemptEvent);
			break;
		case StartupScreenStates.profile_choose:
			entries.Add(TextEntry.CreateNew("ProfileNameEntry", 6f, false));
			statePanel = NewPanel("NewProfilePanel", "Startup_NewProfileHeader",
				"Startup_NewProfile", typeof(CreateProfileEvent), null,
				"Startup_Back", typeof(SetStartupStateEvent), new object[] { StartupScreenStates.entry });
			submitEvent = typeof(CreateProfileEvent);
			break;
		case StartupScreenStates.profile_delete:
			statePanel = NewPanel("DeletePanel", "Startup_DeleteHeader",
				"Startup_Delete", typeof(DeleteProfileEvent), new object[] { ((StartupDeleteProfilePanel)deleteProfilePanel).ProfileName },
				"Startup_Back", typeof(UILoadProfilePanelEvent), null);
			break;
		case StartupScreenStates.loading:
		case StartupScreenStates.login_attempt:
		case StartupScreenStates.daily_prep:
			statePanel = NewPanel("MessagePanel", state == StartupScreenStates.login_attempt ? "System_LoggingIn" : null);
			break;
		default:
			statePanel = NewPanel("MessagePanel", "Startup_" + state,
				"System_Button_OK", typeof(SetStartupStateEvent), new object[] { StartupScreenStates.entry });
			break;
		}
		submitted = null;
	}

	/// <summary>
	/// On screen at _position, or off it.
	/// </summary>
	private static void Place(InfoPanelBase _panel, bool _shown, Vector3 _position)
	{
		if (_shown)
		{
			_panel.transform.position = _position;
		}
		else
		{
			_panel.MoveOffScreen();
		}
	}

	/// <summary>
	/// A panel at the screen's top left: the header text, the text entries, then a button for
	/// each text key, event and arguments (null for none). The first button of a screen with
	/// entries sends what was typed. Each button is named after its text.
	/// </summary>
	private InfoPanelBase NewPanel(string _name, string _headerKey, params object[] _buttons)
	{
		TextManager text = TextManager.getTextManager();
		InfoPanelBase panel = new GameObject(_name).AddComponent<InfoPanelBase>();
		panel.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(8f, 9f, 0));
		float y = panel.Height - 0.4f;
		if (_headerKey != null)
		{
			TextMeshBase header = TextMeshBase.CreateNew("fonts/DDcalli_24", TextManager.DefaultTextColour);
			header.Width = 7f;
			header.Text = text.GetText(_headerKey);
			panel.AddChild(header);
			header.LocalPosition = new Vector3(0.5f, y, -0.1f);
			y -= header.Height + 0.3f;
		}
		foreach (TextEntry entry in entries)
		{
			y -= entry.Height;
			panel.AddChild(entry);
			entry.LocalPosition = new Vector3(1f, y, -0.1f);
			y -= 0.2f;
		}
		for (int i = 0; i < _buttons.Length; i += 3)
		{
			PaperTextButton button = PaperTextButton.CreateNew(6f, 0.8f, text.GetText((string)_buttons[i]), i / 3);
			button.name = button.Text;
			if (_buttons[i + 2] != null || entries.Count == 0)
			{
				button.AddEvent(InputEventType.MouseRelease, (Type)_buttons[i + 1], (object[])_buttons[i + 2]);
			}
			else if (submitButton == null)
			{
				submitButton = button;
			}
			y -= 1f;
			panel.AddChild(button);
			button.LocalPosition = new Vector3(1f, y, -0.1f);
		}
		panel.transform.position = new Vector3(-8.5f, -4.5f, -2f);
		return panel;
	}

	/// <summary>
	/// Keeps the sending button's event on what is typed: the login sends the name and the
	/// password's md5, a new profile its name.
	/// </summary>
	private void Update()
	{
		if (submitButton == null)
		{
			return;
		}
		string typed = string.Join("\n", entries.ConvertAll(e => e.Text));
		if (typed != submitted)
		{
			submitted = typed;
			submitButton.ClearAllEvents();
			if (submitEvent == typeof(LoginAttemptEvent))
			{
				submitButton.AddEvent(InputEventType.MouseRelease, submitEvent, entries[0].Text, md5.MD5(entries[1].Text), false);
			}
			else
			{
				submitButton.AddEvent(InputEventType.MouseRelease, submitEvent, entries[0].Text);
			}
		}
	}
}
