using UnityEngine;

/// <summary>
/// The start screen's play panel (the scene object "PlayPanel"): the daily run button, enabled
/// when today's daily can be played, and the update button, which opens the update page when one
/// is offered.
/// </summary>
public class StartupPlayPanel : InfoPanelBase {
	protected bool canPlay;
	protected int randomSeed;
	protected string updateButtonText = string.Empty;
	protected string updateURL = string.Empty;
	protected PaperTextButton dailyButton;
	protected PaperTextButton updateButton;

	public StartupPlayPanel() : base() {}

	public bool CanPlay {
		get { return canPlay; }
		set { canPlay = value; }
	}

	public int RandomSeed {
		get { return randomSeed; }
		set { randomSeed = value; }
	}

	public string UpdateButtonText {
		get { return updateButtonText; }
		set { updateButtonText = value ?? string.Empty; }
	}

	public string UpdateURL {
		get { return updateURL; }
		set { updateURL = value ?? string.Empty; }
	}

	protected override void SetupDDGameObject() {
		base.SetupDDGameObject();
		Width = 8f;
		Height = 3f;
		dailyButton = PaperTextButton.CreateNew(6f, 1f, TextManager.getTextManager().GetText("TownCrier_DailyRun_StartDailyButton"), 0);
		dailyButton.name = "DailyButton";
		AddChild(dailyButton);
		dailyButton.LocalPosition = new Vector3(1f, 1.7f, -0.1f);
		dailyButton.ButtonEnabled = false;
		updateButton = PaperTextButton.CreateNew(6f, 1f, updateButtonText, 1);
		updateButton.name = "UpdateButton";
		AddChild(updateButton);
		updateButton.LocalPosition = new Vector3(1f, 0.3f, -0.1f);
		updateButton.ButtonEnabled = false;
	}

	/// <summary>
	/// Shows the current daily and update state on the buttons and wires their clicks.
	/// </summary>
	public override void RefreshPanel() {
		dailyButton.ClearAllEvents();
		dailyButton.ButtonEnabled = canPlay;
		if (canPlay) {
			dailyButton.AddEvent(InputEventType.MouseRelease, typeof(DailyRunEvent), randomSeed, false);
		}

		updateButton.Text = updateButtonText;
		updateButton.ClearAllEvents();
		updateButton.ButtonEnabled = updateURL.Length > 0;
		if (updateURL.Length > 0) {
			updateButton.AddEvent(InputEventType.MouseRelease, typeof(UIOpenExternalLinkEvent), updateURL);
		}
		base.RefreshPanel();
	}
}
