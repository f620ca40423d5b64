using UnityEngine;

/// <summary>
/// The tab of a panel in the TabbedPanelStack: a raised frame, a pressed frame while selected,
/// each with a hover frame, and the panel's icon on top.
/// </summary>
public class TabToggleButton : ButtonBase {
	protected SpriteBase downSprite;
	protected SpriteBase downOverSprite;
	protected SpriteBase upSprite;
	protected SpriteBase upOverSprite;
	protected SpriteBase iconSprite;
	protected bool selected;

	public TabToggleButton() : base() {}

	/// <summary>
	/// The selected tab shows its pressed frames.
	/// </summary>
	public bool Selected {
		get { return selected; }
		set {
			selected = value;
			AssignStates();
		}
	}

	public override float Width {
		get { return base.Width; }
		set {
			base.Width = value;
			Resize();
		}
	}

	public static TabToggleButton CreateNew(float _width, float _height) {
		GameObject go = new GameObject("TabToggleButton");
		TabToggleButton button = go.AddComponent<TabToggleButton>();
		button.buttonAttachment = go.AddComponent<ButtonAttach>();
		button.buttonAttachment.Button = button;
		go.AddComponent<BoxCollider>();
		button.height = _height;
		button.Width = _width;
		return button;
	}

	/// <summary>
	/// Builds the four frames from sprite numbers and lays the icon (a sprite number, hue shifted)
	/// over them.
	/// </summary>
	public void SetToggleButtonSprites(int _downSprite, int _downOverSprite, int _upSprite, int _upOverSprite, int _iconSprite, float _iconHue) {
		bool wasVisible = Visible;
		foreach (SpriteBase sprite in new SpriteBase[] { downSprite, downOverSprite, upSprite, upOverSprite, iconSprite }) {
			if (sprite != null) {
				RemoveChild(sprite);
				sprite.Destroy();
			}
		}

		SpriteLoader loader = SpriteLoader.GetSpriteLoader();
		downSprite = loader.GetSpriteFromNumber(_downSprite, Width, Height);
		downOverSprite = loader.GetSpriteFromNumber(_downOverSprite, Width, Height);
		upSprite = loader.GetSpriteFromNumber(_upSprite, Width, Height);
		upOverSprite = loader.GetSpriteFromNumber(_upOverSprite, Width, Height);
		foreach (SpriteBase sprite in new SpriteBase[] { downSprite, downOverSprite, upSprite, upOverSprite }) {
			AddChild(sprite);
			sprite.transform.localPosition = new Vector3(0f, 0f, 0.2f);
		}

		iconSprite = loader.GetSpriteFromNumber(_iconSprite, Height * 0.8f, Height * 0.8f, _iconHue);
		AddChild(iconSprite);

		currentSprite = null;
		AssignStates();
		Resize();
		Visible = wasVisible;
	}

	/// <summary>
	/// Maps the frames onto the button states for the selected or raised look.
	/// </summary>
	protected void AssignStates() {
		if (upSprite == null) {
			return;
		}
		normalSprite = selected ? downSprite : upSprite;
		mouseOverSprite = selected ? downOverSprite : upOverSprite;
		clickedSprite = selected ? upSprite : downSprite;
		disabledSprite = selected ? upOverSprite : downOverSprite;
		if (currentSprite == null) {
			currentSprite = normalSprite;
			currentSprite.transform.localPosition = Vector3.zero;
		} else if (buttonEnabled) {
			LookEnabled();
		} else {
			LookDisabled();
		}
		Visible = Visible;
	}

	protected void Resize() {
		foreach (SpriteBase sprite in new SpriteBase[] { downSprite, downOverSprite, upSprite, upOverSprite }) {
			if (sprite != null) {
				sprite.Width = Width;
				sprite.Height = Height;
			}
		}
		if (iconSprite != null) {
			iconSprite.LocalPosition = new Vector3((Width - iconSprite.Width) / 2f, (Height - iconSprite.Height) / 2f, -0.1f);
		}
		BoxCollider collider = GetComponent<BoxCollider>();
		collider.size = new Vector3(Width, Height, 0.1f);
		collider.center = new Vector3(Width / 2f, Height / 2f, 0f);
	}
}
