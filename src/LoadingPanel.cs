using UnityEngine;

/// <summary>
/// The "Loading..." cover put up while a scene loads; it goes with the scene. The kingdom's
/// waiting panel is one with its own message.
/// </summary>
public class LoadingPanel : InfoPanelBase {
	public LoadingPanel() : base() {}

	public static LoadingPanel CreateNew(string _message = "Loading...") {
		LoadingPanel panel = new GameObject("LoadingPanel").AddComponent<LoadingPanel>();
		TextMeshBase label = TextMeshBase.CreateNew("fonts/DDcalli_32", TextManager.DefaultTextColour);
		label.Text = _message;
		panel.SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(label.Width + 2f, label.Height + 1.4f, 0));
		panel.AddChild(label);
		label.LocalPosition = new Vector3(1f, panel.Height - 0.7f, -0.1f);
		panel.MoveToCenterOfScreen(-30f);
		return panel;
	}
}
