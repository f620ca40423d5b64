using UnityEngine;

/// <summary>
/// A line the player types into while it has the focus: a click on it gives the focus, a click
/// elsewhere takes it away. A masked entry shows stars (passwords).
/// </summary>
public class TextEntry : DDGameObject {
	protected TextMeshBase textMesh;
	protected string text = string.Empty;
	protected bool masked;
	protected bool focused;

	public TextEntry() : base() {}

	public string Text {
		get { return text; }
	}

	public static TextEntry CreateNew(string _name, float _width, bool _masked) {
		TextEntry entry = new GameObject(_name).AddComponent<TextEntry>();
		entry.Width = _width;
		entry.Height = 0.8f;
		entry.masked = _masked;
		BoxCollider collider = entry.gameObject.AddComponent<BoxCollider>();
		collider.size = new Vector3(_width, 0.8f, 0.1f);
		collider.center = new Vector3(_width / 2f, 0.4f, 0f);
		SpriteBase background = SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(_width, 0.8f, 0);
		entry.AddChild(background);
		background.LocalPosition = new Vector3(0f, 0f, 0.1f);
		entry.textMesh = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		entry.AddChild(entry.textMesh);
		entry.textMesh.LocalPosition = new Vector3(0.2f, 0.7f, -0.1f);
		return entry;
	}

	public override void Update() {
		if (Input.GetMouseButtonDown(0)) {
			focused = IsUnderMouse;
		}
		if (focused) {
			foreach (char c in Input.inputString) {
				if (c == '\b') {
					text = text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
				}
				else if (c != '\n' && c != '\r') {
					text += c;
				}
			}
		}
		textMesh.Text = (masked ? new string('*', text.Length) : text) + (focused ? "_" : string.Empty);
	}
}
