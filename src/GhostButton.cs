using UnityEngine;

/// <summary>
/// An invisible button: one transparent sprite serves every state, so it only catches clicks over
/// its area (click blockers, areas that close a panel).
/// </summary>
public class GhostButton : ButtonBase {
	public GhostButton() : base() {}

	public static GhostButton CreateNew(float _width, float _height) {
		GameObject go = new GameObject("GhostButton");
		GhostButton button = go.AddComponent<GhostButton>();
		button.buttonAttachment = go.AddComponent<ButtonAttach>();
		button.buttonAttachment.Button = button;
		BoxCollider collider = go.AddComponent<BoxCollider>();
		collider.size = new Vector3(_width, _height, 0.1f);
		collider.center = new Vector3(_width / 2f, _height / 2f, 0f);

		SpriteBase ghostSprite = SpriteLoader.GetSpriteLoader().CreateBlankSprite(_width, _height, false);
		ghostSprite.SetColor(new Color(1f, 1f, 1f, 0f));
		button.normalSprite = ghostSprite;
		button.mouseOverSprite = ghostSprite;
		button.clickedSprite = ghostSprite;
		button.disabledSprite = ghostSprite;
		button.currentSprite = ghostSprite;
		button.AddChild(ghostSprite);
		ghostSprite.transform.localPosition = Vector3.zero;

		button.Width = _width;
		button.Height = _height;
		return button;
	}
}
