/*
 * Builds a value bar from blank sprites layered by depth and keeps them in step with the values.
 * CreateNew makes every child and ends with UpdateBar. Each later change runs UpdateBar again:
 * setting CurrentValue does this, and so can a direct call. UpdateBar derives one width per unit
 * from Width and maxValue. It sizes both value bars from that unit and rebuilds the ticks only
 * when their count no longer fits maxValue. It also rewrites the label and shows or hides the
 * hover box. All children share the bar's Width and Height.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A horizontal bar for a value out of a maximum: a background, a reveal bar up to the larger of
/// the current and preview values and a top bar up to the smaller, an optional tick per unit and a
/// label with the numbers.
/// </summary>
public class StatBarDisplay : DDGameObject {
	protected SpriteBase backgroundBar;
	protected SpriteBase statusBar;
	protected SpriteBase previewBar;
	protected DDGameObject hoverHolder;
	protected SpriteBase hoverBG;
	protected SpriteBase hoverFG;
	protected TextMeshBase hoverText;
	protected TextMeshBase labelText;
	protected TextMeshBase verticalText;
	protected List<SpriteBase> markers;
	protected int maxValue;
	protected int currentValue;
	protected int previewValue;
	protected bool autoUpdateText;
	protected bool showMarkers;
	protected bool showVerticalText;
	protected bool hoverPreviewNumber;

	protected StatBarDisplay() : base() {}

	public int CurrentValue {
		get { return currentValue; }
		set {
			// Clamps the value into 0..maxValue: with maxValue 10, 12 becomes 10 and -3 becomes 0.
			// Resetting the preview to the same value gives both bars equal width and hides the
			// hover box.
			currentValue = Mathf.Max(0, Mathf.Min(value, maxValue));
			previewValue = currentValue;
			UpdateBar();
		}
	}

	public Color TextColor {
		get { return labelText.DefaultColor; }
		set { labelText.DefaultColor = value; }
	}

	public Color VerticalTextColor {
		get { return verticalText.DefaultColor; }
		set { verticalText.DefaultColor = value; }
	}

	public static StatBarDisplay CreateNew(int _maxValue, int _currentValue, float _width, float _height, Color _backgroundColor, Color _revealColor, Color _topColor, bool _autoUpdateText, bool _showMarkers, bool _showVerticalText) {
		StatBarDisplay bar = new GameObject("StatBarDisplay").AddComponent<StatBarDisplay>();
		bar.Width = _width;
		bar.Height = _height;
		bar.maxValue = _maxValue;
		bar.currentValue = _currentValue;
		bar.previewValue = _currentValue;
		bar.autoUpdateText = _autoUpdateText;
		bar.showMarkers = _showMarkers;
		bar.showVerticalText = _showVerticalText;
		bar.markers = new List<SpriteBase>();

		// Depths 0, -0.025 and -0.05 keep the three bars in a fixed layer order, and the ticks at
		// -0.075 follow after them.
		bar.backgroundBar = bar.CreateBar(_backgroundColor, 0f);
		bar.statusBar = bar.CreateBar(_revealColor, -0.025f);
		bar.previewBar = bar.CreateBar(_topColor, -0.05f);

		bar.labelText = TextMeshBase.CreateNew();
		bar.AddChild(bar.labelText);
		// The text "1" gives the label the height of one line, which places it around the bar's
		// middle. The label is then emptied until UpdateBar writes the numbers.
		bar.labelText.Text = "1";
		bar.labelText.LocalPosition = new Vector3(0.2f, _height / 2f + bar.labelText.Height / 2f, -1.25f);
		bar.labelText.Text = string.Empty;
		bar.TextColor = Color.white;
		if (_showVerticalText) {
			bar.verticalText = TextMeshBase.CreateNew();
			bar.AddChild(bar.verticalText);
			// The second text goes one label height below the middle, using the label's height
			// because this text has no content yet.
			bar.verticalText.LocalPosition = new Vector3(0.2f, _height / 2f - bar.labelText.Height, -1.25f);
			bar.VerticalTextColor = Color.black;
		}

		bar.hoverHolder = DDGameObject.CreateNew(1f, 1f);
		bar.AddChild(bar.hoverHolder);
		bar.hoverBG = SpriteLoader.GetSpriteLoader().CreateBlankSprite();
		bar.hoverHolder.AddChild(bar.hoverBG);
		bar.hoverBG.LocalPosition = new Vector3(0f, 0f, -0.51f);
		// The box is 1 by 1. The front sprite is 0.9333 wide with a 0.0333 offset, so 0.0333 +
		// 0.9333 + 0.0333 = 1, which leaves a background border 1/30 wide on each side.
		bar.hoverFG = SpriteLoader.GetSpriteLoader().CreateBlankSprite(0.93333334f, 0.93333334f, false);
		bar.hoverHolder.AddChild(bar.hoverFG);
		bar.hoverFG.LocalPosition = new Vector3(0.033333335f, 0.033333335f, -0.52f);
		bar.hoverFG.SetColor(Color.black, 0f);
		bar.hoverText = TextMeshBase.CreateNew("fonts/Harmony", Color.white);
		bar.hoverHolder.AddChild(bar.hoverText);
		bar.hoverHolder.LockVisibility = true;
		bar.hoverHolder.Visible = false;

		bar.UpdateBar();
		return bar;
	}

	protected SpriteBase CreateBar(Color _color, float _z) {
		SpriteBase sprite = SpriteLoader.GetSpriteLoader().CreateBlankSprite(Width, Height, false);
		AddChild(sprite);
		sprite.LocalPosition = new Vector3(0f, 0f, _z);
		sprite.SetColor(_color, 0f);
		return sprite;
	}

	/// <summary>
	/// Sizes the bars to the values, places the ticks and writes the numbers.
	/// </summary>
	public void UpdateBar() {
		// One value's width, for example Width 6 and maxValue 3 give 2. A maxValue of 0 gives 0
		// instead of dividing by zero.
		float unit = maxValue > 0 ? Width / maxValue : 0f;
		// With current 4 and preview 6 at unit 1, the reveal bar is 6 wide and the top bar 4. With
		// equal values, both bars have the same width.
		SetBarWidth(statusBar, Mathf.Max(currentValue, previewValue) * unit);
		SetBarWidth(previewBar, Mathf.Min(currentValue, previewValue) * unit);

		// With maxValue 5 there are 4 ticks, 1/30 wide, at 1, 2, 3 and 4 units. They are rebuilt
		// only when that count changes.
		if (showMarkers && markers.Count != Mathf.Max(0, maxValue - 1)) {
			foreach (SpriteBase marker in markers) {
				marker.Destroy();
			}
			markers.Clear();
			for (int i = 1; i < maxValue; i++) {
				SpriteBase marker = SpriteLoader.GetSpriteLoader().CreateBlankSprite(1f / 30f, Height, false);
				AddChild(marker);
				marker.LocalPosition = new Vector3(i * unit, 0f, -0.075f);
				marker.SetColor(Color.black, 0f);
				markers.Add(marker);
			}
		}

		// With the second text, the current value and the maximum go on separate texts. Without
		// it, one label reads, for example, "3/5".
		if (autoUpdateText) {
			if (showVerticalText) {
				labelText.Text = currentValue.ToString();
				verticalText.Text = maxValue.ToString();
			} else {
				labelText.Text = currentValue + "/" + maxValue;
			}
		}

		if (hoverPreviewNumber && previewValue != currentValue) {
			hoverText.Text = previewValue.ToString();
			hoverText.LocalPosition = new Vector3(0.06666667f, hoverText.Height + 0.06666667f, -0.53f);
			// Shifting by half the box's width of 1 centres the box on the preview value's edge,
			// and it sits on top of the bar at y = Height.
			hoverHolder.LocalPosition = new Vector3(previewValue * unit - 0.5f, Height, -1f);
			hoverHolder.Visible = true;
		} else {
			hoverHolder.Visible = false;
		}
	}

	/// <summary>
	/// An empty bar is hidden, since a sprite cannot be zero wide.
	/// </summary>
	protected void SetBarWidth(SpriteBase _bar, float _width) {
		_bar.Visible = _width > 0f;
		if (_width > 0f) {
			_bar.Width = _width;
		}
	}
}
