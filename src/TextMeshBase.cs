using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// A block of text in a font. Its origin is the top left corner and the lines hang below it. Its
/// size is measured from the font's pixel size (30 pixels to a unit, characters half as wide as
/// the font is high); with a Width set, the text wraps at word breaks to fit it.
/// </summary>
public class TextMeshBase : DDGameObject {
	protected string text = string.Empty;
	protected string fontPath;
	protected float fontSize = 18f;
	protected float wrapWidth;
	protected List<string> lines = new List<string>();
	protected Color defaultColor = Color.white;
	protected TextAlignment alignment = TextAlignment.Left;

	public TextMeshBase() : base() {}

	public string Text {
		get { return text; }
		set {
			text = value ?? string.Empty;
			WrapText();
		}
	}

	/// <summary>
	/// The text as shown: wrapped lines joined by newlines.
	/// </summary>
	public string DisplayedText {
		get { return string.Join("\n", lines.ToArray()); }
	}

	public string FontPath {
		get { return fontPath; }
	}

	public Color DefaultColor {
		get { return defaultColor; }
		set {
			defaultColor = value;
			if (renderer != null) {
				renderer.material.color = value;
			}
		}
	}

	public TextAlignment Alignment {
		get { return alignment; }
		set { alignment = value; }
	}

	protected float CharWidth {
		get { return fontSize * 0.5f / 30f; }
	}

	protected float LineHeight {
		get { return fontSize / 30f; }
	}

	/// <summary>
	/// Reads the width of the widest line; setting it gives the width to wrap at.
	/// </summary>
	public override float Width {
		get {
			int longest = 0;
			foreach (string line in lines) {
				longest = Mathf.Max(longest, line.Length);
			}
			return longest * CharWidth;
		}
		set {
			wrapWidth = value;
			WrapText();
		}
	}

	public override float Height {
		get { return lines.Count * LineHeight; }
	}

	public static TextMeshBase CreateNew() {
		return CreateNew("fonts/DDcalli_18");
	}

	public static TextMeshBase CreateNew(string _fontPath) {
		return CreateNew(_fontPath, Color.white);
	}

	public static TextMeshBase CreateNew(string _fontPath, Color _color) {
		GameObject go = new GameObject("Text");
		go.AddComponent<MeshFilter>().sharedMesh = new Mesh();
		go.AddComponent<MeshRenderer>();
		TextMeshBase textMesh = go.AddComponent<TextMeshBase>();
		textMesh.SetFont(_fontPath);
		textMesh.DefaultColor = _color;
		textMesh.WrapText();
		return textMesh;
	}

	/// <summary>
	/// The size is the last number in the font's name, as in "fonts/DDcalli_18" or "fonts/Arial 28".
	/// </summary>
	protected void SetFont(string _fontPath) {
		fontPath = _fontPath;
		int end = _fontPath.Length;
		while (end > 0 && !char.IsDigit(_fontPath[end - 1])) {
			end--;
		}
		int start = end;
		while (start > 0 && char.IsDigit(_fontPath[start - 1])) {
			start--;
		}
		if (end > start) {
			fontSize = float.Parse(_fontPath.Substring(start, end - start));
		}
		renderer.material = SpriteLoader.GetSpriteLoader().GetMaterialWithColor(SpriteLoader.GetSpriteLoader().GetMaterial(_fontPath, 0f), defaultColor);
	}

	/// <summary>
	/// Breaks the text into lines at its newlines and, with a wrap width set, between words so no
	/// line is wider than it (a single longer word keeps its own line).
	/// </summary>
	public void WrapText() {
		lines.Clear();
		int maxChars = wrapWidth > 0 ? Mathf.Max(1, Mathf.FloorToInt(wrapWidth / CharWidth)) : int.MaxValue;
		foreach (string paragraph in text.Split('\n')) {
			StringBuilder line = new StringBuilder();
			foreach (string word in paragraph.Split(' ')) {
				if (line.Length > 0 && line.Length + 1 + word.Length > maxChars) {
					lines.Add(line.ToString());
					line.Length = 0;
				}
				if (line.Length > 0) {
					line.Append(' ');
				}
				line.Append(word);
			}
			lines.Add(line.ToString());
		}
		if (text.Length == 0) {
			lines.Clear();
		}
		UpdateMesh();
	}

	/// <summary>
	/// The mesh covers the text's rectangle, below and right of the origin, so its bounds are real.
	/// </summary>
	protected void UpdateMesh() {
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		if (meshFilter == null) {
			return;
		}
		float w = Width;
		float h = Height;
		Mesh mesh = meshFilter.sharedMesh ?? new Mesh();
		mesh.vertices = new Vector3[] { new Vector3(0f, -h, 0f), new Vector3(w, -h, 0f), new Vector3(0f, 0f, 0f), new Vector3(w, 0f, 0f) };
		mesh.uv = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
		mesh.triangles = new int[] { 0, 2, 1, 2, 3, 1 };
		meshFilter.sharedMesh = mesh;
	}

	/// <summary>
	/// Snaps x and y to the 1/30 pixel grid.
	/// </summary>
	public void NormalisePosition() {
		transform.position = NormalisePixels(transform.position);
	}

	/// <summary>
	/// Places the text inside a rectangle of its parent's space, at depth _z.
	/// </summary>
	public void AlignWithRect(Rect _rect, HorizontalAlignment _horizontal, VerticalAlignment _vertical, float _z) {
		float x = _rect.x;
		if (_horizontal == HorizontalAlignment.Center) {
			x = _rect.x + (_rect.width - Width) / 2f;
		} else if (_horizontal == HorizontalAlignment.Right) {
			x = _rect.x + _rect.width - Width;
		}

		float y = _rect.y + _rect.height;
		if (_vertical == VerticalAlignment.Center) {
			y = _rect.y + (_rect.height + Height) / 2f;
		} else if (_vertical == VerticalAlignment.Bottom) {
			y = _rect.y + Height;
		}

		LocalPosition = new Vector3(x, y, _z);
	}

	public override void Destroy() {
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		if (meshFilter != null) {
			UnityEngine.Object.Destroy(meshFilter.sharedMesh);
		}
		base.Destroy();
	}
}
