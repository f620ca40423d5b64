/*
 * Builds a button in code. CreateNew adds the component and its attachment and sizes a box
 * collider to the given rectangle. It gives three small paper sprites to the button states and
 * null for the fourth, then adds a text mesh that the Text setter centres.
 */
using UnityEngine;

/// <summary>
/// A small paper button with a centred line of text (volume and chest buttons).
/// </summary>
public class TextButton : ButtonBase {
	protected TextMeshBase textMesh;

	public TextButton() : base() {}

	public string Text {
		get { return textMesh.Text; }
		set {
			textMesh.Text = value;
			PositionText();
		}
	}

	public static TextButton CreateNew(float _width, float _height, string _text) {
		GameObject go = new GameObject("TextButton - " + _text);
		TextButton button = go.AddComponent<TextButton>();
		button.buttonAttachment = go.AddComponent<ButtonAttach>();
		button.buttonAttachment.Button = button;
		BoxCollider collider = go.AddComponent<BoxCollider>();
		collider.size = new Vector3(_width, _height, 0.1f);
		// The centre is offset by half the size, so the collider covers the rectangle running up
		// and right from the origin.
		collider.center = new Vector3(_width / 2f, _height / 2f, 0f);

		SpriteLoader loader = SpriteLoader.GetSpriteLoader();
		button.SetSprites(loader.CreateSmallPaperSprite(_width, _height, 0),
		                  loader.CreateSmallPaperSprite(_width, _height, 1),
		                  loader.CreateSmallPaperSprite(_width, _height, 2),
		                  null);
		button.Width = _width;
		button.Height = _height;
		// Only the normal sprite is made visible here.
		button.normalSprite.Visible = true;

		button.textMesh = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		button.AddChild(button.textMesh);
		// This must come after textMesh is created, because the setter reads textMesh to
		// reposition it.
		button.Text = _text;
		return button;
	}

	protected void PositionText() {
		// Text hangs below its origin, so y is its top edge. With a button height of 1 and text
		// height 0.6, y is 0.8 and the text spans 0.8 down to 0.2. Snapping then aligns it to the
		// pixel grid.
		textMesh.LocalPosition = new Vector3((Width - textMesh.Width) / 2f, (Height + textMesh.Height) / 2f, -0.1f);
		textMesh.NormalisePosition();
	}
}
