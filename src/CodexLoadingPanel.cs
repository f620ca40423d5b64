using UnityEngine;

/// <summary>
/// "Loading" note shown while the codex is built; the codex handler keeps one and shows or hides it.
/// </summary>
public class CodexLoadingPanel : InfoPanelBase {
	protected TextMeshBase label;

	public CodexLoadingPanel() : base() {}

	public static CodexLoadingPanel CreateNew() {
		CodexLoadingPanel panel = new GameObject("CodexLoadingPanel").AddComponent<CodexLoadingPanel>();
		panel.label = TextMeshBase.CreateNew("fonts/DDcalli_24", TextManager.DefaultTextColour);
		panel.label.Text = "Loading...";
		panel.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(panel.label.Width + 2f, panel.label.Height + 1.4f, 0));
		panel.AddChild(panel.label);
		panel.label.LocalPosition = new Vector3(1f, panel.Height - 0.7f, -0.1f);
		panel.Hide();
		return panel;
	}

	public void Show() {
		Visible = true;
		MoveToCenterOfScreen(-20f);
	}

	public void Hide() {
		Visible = false;
	}
}
