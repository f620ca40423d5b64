using UnityEngine;

/// <summary>
/// The kingdom's login pop-up, opened by the menu's "Log in" (a LoginAttemptEvent that forces the
/// login panel): the account name and the password's md5 go to the login server as on the start
/// screen. A player who stays logged out can go back to the start screen from here.
/// </summary>
public class LoginPanel : InfoPanelBase {
	protected TextEntry userEntry;
	protected TextEntry passwordEntry;
	protected PaperTextButton loginButton;
	protected string submitted;

	public LoginPanel() : base() {}

	public static LoginPanel CreateNew() {
		TextManager text = TextManager.getTextManager();
		LoginPanel panel = new GameObject("LoginPanel").AddComponent<LoginPanel>();
		panel.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(8f, 8.5f, 0));
		TextMeshBase header = TextMeshBase.CreateNew("fonts/DDcalli_24", TextManager.DefaultTextColour);
		header.Width = 7f;
		header.Text = text.GetText("Startup_LoginHeader");
		panel.AddChild(header);
		header.LocalPosition = new Vector3(0.5f, panel.Height - 0.4f, -0.1f);
		float y = panel.Height - 0.7f - header.Height;
		panel.userEntry = TextEntry.CreateNew("UserEntry", 6f, false);
		panel.passwordEntry = TextEntry.CreateNew("PasswordEntry", 6f, true);
		foreach (TextEntry entry in new TextEntry[] { panel.userEntry, panel.passwordEntry }) {
			y -= entry.Height;
			panel.AddChild(entry);
			entry.LocalPosition = new Vector3(1f, y, -0.1f);
			y -= 0.2f;
		}
		string[] keys = { "Codex_Settings_Button_LogIn", "System_StartScreen", "Startup_Back" };
		for (int i = 0; i < keys.Length; i++) {
			PaperTextButton button = PaperTextButton.CreateNew(6f, 0.8f, text.GetText(keys[i]), i);
			button.name = button.Text;
			if (i == 0) {
				panel.loginButton = button;
			}
			else {
				button.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), panel);
			}
			if (i == 1) {
				button.AddEvent(InputEventType.MouseRelease, typeof(ConfirmReturnToStartupEvent));
			}
			y -= 1f;
			panel.AddChild(button);
			button.LocalPosition = new Vector3(1f, y, -0.1f);
		}
		panel.MoveToCenterOfScreen(-30f);
		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
		return panel;
	}

	/// <summary>
	/// Keeps the login button's event on what is typed; it closes the panel as it sends.
	/// </summary>
	public override void Update() {
		base.Update();
		string typed = userEntry.Text + "\n" + passwordEntry.Text;
		if (typed != submitted) {
			submitted = typed;
			loginButton.ClearAllEvents();
			loginButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
			loginButton.AddEvent(InputEventType.MouseRelease, typeof(LoginAttemptEvent), userEntry.Text, md5.MD5(passwordEntry.Text), false);
		}
	}
}
