/*
 * Sizes a small paper sprite to the text plus margins and parents both under one new game object.
 */
using UnityEngine;

/// <summary>
/// A name label on a small paper strip, as hung under the kingdom's buildings.
/// </summary>
public class LabelPanel : DDGameObject {
	protected TextMeshBase label;
	protected SpriteBase background;

	public LabelPanel() : base() {}

	public static LabelPanel CreateNew(string _text) {
		LabelPanel panel = new GameObject("LabelPanel - " + _text).AddComponent<LabelPanel>();
		panel.label = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		panel.label.Text = _text;
		// Margins: a text 2.0 wide and 0.5 high gets paper 2.8 by 0.9.
		panel.width = panel.label.Width + 0.8f;
		panel.height = panel.label.Height + 0.4f;
		panel.background = SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(panel.width, panel.height, 0);
		panel.AddChild(panel.background);
		panel.background.LocalPosition = Vector3.zero;
		panel.AddChild(panel.label);
		// The text sits half of each margin in: 0.4 from the left, 0.2 below the top edge.
		panel.label.LocalPosition = new Vector3(0.4f, panel.height - 0.2f, -0.1f);
		return panel;
	}
}
