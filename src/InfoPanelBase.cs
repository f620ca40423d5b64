using UnityEngine;

/// <summary>
/// Base of the interface panels: a DDGameObject with a background sprite and hooks that
/// subclasses fill in (PopulatePanel builds the contents once, RefreshPanel updates them).
/// </summary>
public class InfoPanelBase : DDGameObject {
	protected TextManager textManager;
	protected SpriteBase backGround;
	protected RemoveOnEnum removeOn = RemoveOnEnum.Never;
	protected bool registered;
	protected bool invisibleWhenBlocked;
	protected float thickness;
	protected int spriteNumber;
	protected int tabImageNumber;
	protected float tabImageHue;
	protected Color textDefaultColor = Color.black;

	public InfoPanelBase() : base() {}

	/// <summary>
	/// The event on which the tabbed panel stack removes this panel.
	/// </summary>
	public RemoveOnEnum RemoveOn {
		get { return removeOn; }
		set { removeOn = value; }
	}

	/// <summary>
	/// Set by the interface handlers once the panel is registered as a pop-up.
	/// </summary>
	public bool Registered {
		get { return registered; }
		set { registered = value; }
	}

	public bool InvisibleWhenBlocked {
		get { return invisibleWhenBlocked; }
	}

	/// <summary>
	/// How far the panel reaches toward the camera; stacked pop-ups are spaced by it.
	/// </summary>
	public float Thickness {
		get { return thickness; }
	}

	/// <summary>
	/// Picks the tab frames of the panel stack: 12288 | number * 2 (pressed) and + 1 (raised).
	/// </summary>
	public int BackgroundSpriteNumber {
		get { return spriteNumber; }
	}

	public virtual int TabImageNumber {
		get { return tabImageNumber; }
	}

	public virtual float TabImageHue {
		get { return tabImageHue; }
	}

	public Color TextDefaultColor {
		get { return textDefaultColor; }
		set { textDefaultColor = value; }
	}

	protected override void SetupDDGameObject() {
		base.SetupDDGameObject();
		textManager = TextManager.getTextManager();
	}

	/// <summary>
	/// Builds the panel's contents; subclasses add their sprites, texts and buttons here.
	/// </summary>
	protected virtual void PopulatePanel() {
	}

	/// <summary>
	/// Brings the panel up to date; subclasses refresh their contents here.
	/// </summary>
	public virtual void RefreshPanel() {
	}

	/// <summary>
	/// What the panel does when the player interacts with it by key or by clicking its subject;
	/// panels without an action leave it as is.
	/// </summary>
	public virtual void PlayerInteract() {
	}

	/// <summary>
	/// A panel registered as a pop-up stops blocking the view once it is closed.
	/// </summary>
	public override void Destroy() {
		if (registered) {
			EventManager.AddEvent(new UIUnregisterPopupPanelEvent(this));
		}
		base.Destroy();
	}

	/// <summary>
	/// Replaces the background; the panel takes the background's size.
	/// </summary>
	public void SetBackground(SpriteBase _background) {
		ClearBackground();
		backGround = _background;
		AddChild(backGround);
		backGround.transform.localPosition = new Vector3(0f, 0f, 0f);
		Width = backGround.Width;
		Height = backGround.Height;
	}

	/// <summary>
	/// A bordered background from a texture, its borders _border pixels wide.
	/// </summary>
	public void SetBackground(int _border, string _textureName, Vector4 _uvOffsets, float _width, float _height) {
		SetBackground(SpriteLoader.GetSpriteLoader().CreateBorderedSprite(_textureName, _uvOffsets, _width, _height, _border, _border, true));
	}

	public void ClearBackground() {
		if (backGround != null) {
			RemoveChild(backGround);
			backGround.Destroy();
			backGround = null;
		}
	}

	/// <summary>
	/// Centres the panel on the main camera, at depth _z.
	/// </summary>
	public void MoveToCenterOfScreen(float _z) {
		Vector3 center = Camera.main != null ? Camera.main.transform.position : Vector3.zero;
		transform.position = NormalisePixels(new Vector3(center.x - Width / 2f, center.y - Height / 2f, _z));
	}
}
