using UnityEngine;

/// <summary>
/// The start screen's delete confirmation (the scene object "DeleteProfilePanel"), naming the
/// profile about to be deleted.
/// </summary>
public class StartupDeleteProfilePanel : InfoPanelBase {
	protected string profileName = string.Empty;
	protected TextMeshBase nameText;

	public StartupDeleteProfilePanel() : base() {}

	public string ProfileName {
		get { return profileName; }
		set {
			profileName = value ?? string.Empty;
			nameText.Text = profileName;
			nameText.LocalPosition = new Vector3((Width - nameText.Width) / 2f, Height - 0.4f, -0.1f);
		}
	}

	protected override void SetupDDGameObject() {
		base.SetupDDGameObject();
		Width = 10f;
		Height = 2f;
		nameText = TextMeshBase.CreateNew("fonts/DDcalli_24", TextManager.DefaultTextColour);
		AddChild(nameText);
	}
}
