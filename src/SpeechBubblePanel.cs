using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A speech bubble pointing at a spot of the screen: a speaker's picture, a message and optional
/// buttons, each of which also closes it. A message of several pages (split by '|') is shown a
/// page at a time; raising messageIndex and refreshing turns the page.
/// </summary>
public class SpeechBubblePanel : InfoPanelBase {
	protected const float EdgeMargin = 0.55f;
	protected const float TextWidth = 11f;

	public int messageIndex;

	protected string[] pages;
	protected List<ButtonBase> buttons;
	protected SpriteBase image;
	protected ImageAlign imageAlign;
	protected Vector2 pointsTo;
	protected SpeechBubbleAlign bubbleAlign;
	protected SpeechBubbleType bubbleType;
	protected TextMeshBase messageText;

	public SpeechBubblePanel() : base() {}

	public static SpeechBubblePanel CreateNew(string _message, SpriteBase _image, ImageAlign _imageAlign, Vector2 _pointsTo) {
		return CreateNew(_message, new List<ButtonBase>(), _image, _imageAlign, _pointsTo, SpeechBubbleAlign.none, SpeechBubbleType.speech);
	}

	public static SpeechBubblePanel CreateNew(string _message, SpriteBase _image, ImageAlign _imageAlign, Vector2 _pointsTo, SpeechBubbleAlign _bubbleAlign, SpeechBubbleType _bubbleType) {
		return CreateNew(_message, new List<ButtonBase>(), _image, _imageAlign, _pointsTo, _bubbleAlign, _bubbleType);
	}

	public static SpeechBubblePanel CreateNew(string _message, List<ButtonBase> _buttons, SpriteBase _image, ImageAlign _imageAlign, Vector2 _pointsTo) {
		return CreateNew(_message, _buttons, _image, _imageAlign, _pointsTo, SpeechBubbleAlign.none, SpeechBubbleType.speech);
	}

	public static SpeechBubblePanel CreateNew(string _message, List<ButtonBase> _buttons, SpriteBase _image, ImageAlign _imageAlign, Vector2 _pointsTo, SpeechBubbleAlign _bubbleAlign, SpeechBubbleType _bubbleType) {
		SpeechBubblePanel panel = new GameObject("SpeechBubblePanel").AddComponent<SpeechBubblePanel>();
		panel.pages = (_message ?? string.Empty).Split('|');
		panel.buttons = _buttons ?? new List<ButtonBase>();
		panel.image = _image;
		panel.imageAlign = _imageAlign;
		panel.pointsTo = _pointsTo;
		panel.bubbleAlign = _bubbleAlign;
		panel.bubbleType = _bubbleType;
		panel.PopulatePanel();
		panel.RefreshPanel();
		panel.Visible = true;
		return panel;
	}

	/// <summary>
	/// The world point at the middle of a grid square.
	/// </summary>
	public static Vector2 ConvertGridPos(GridLevel _level, int _gridX, int _gridY) {
		Vector3 origin = _level.transform.position;
		return new Vector2(origin.x + _gridX + 0.5f, origin.y + _gridY + 0.5f);
	}

	protected override void PopulatePanel() {
		messageText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		messageText.Width = TextWidth;
		AddChild(messageText);
		foreach (ButtonBase button in buttons) {
			AddChild(button);
			button.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		}
		if (image != null) {
			AddChild(image);
		}
	}

	/// <summary>
	/// Lays out the current page, the picture and the buttons, and places the bubble beside the
	/// point it speaks from: centred above it, or for SpeechBubbleAlign.up rising up and right from
	/// it (the kingdom's prompt points at its bottom left corner).
	/// </summary>
	public override void RefreshPanel() {
		messageText.Text = pages[Mathf.Min(messageIndex, pages.Length - 1)];

		float imageWidth = image != null ? image.Width + EdgeMargin : 0f;
		float imageHeight = image != null ? image.Height : 0f;
		float buttonRow = buttons.Count > 0 ? 1.5f : 0f;
		float buttonsWidth = EdgeMargin;
		foreach (ButtonBase button in buttons) {
			buttonsWidth += button.Width + EdgeMargin;
		}
		float panelWidth = Mathf.Max(imageWidth + messageText.Width + EdgeMargin * 2f, buttonsWidth);
		float panelHeight = Mathf.Max(messageText.Height, imageHeight) + EdgeMargin * 2f + buttonRow;

		int variation = bubbleType == SpeechBubbleType.speech ? 0 : (bubbleType == SpeechBubbleType.game_event ? 1 : 2);
		SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(panelWidth, panelHeight, variation));

		float top = Height - EdgeMargin;
		if (image != null) {
			float imageX = imageAlign == ImageAlign.left ? EdgeMargin : Width - EdgeMargin - image.Width;
			image.LocalPosition = new Vector3(imageX, top - image.Height, -0.5f);
		}
		float textX = image != null && imageAlign == ImageAlign.left ? EdgeMargin + imageWidth : EdgeMargin;
		messageText.LocalPosition = new Vector3(textX, top, -0.5f);

		float buttonX = Width;
		foreach (ButtonBase button in buttons) {
			buttonX -= button.Width + EdgeMargin;
			button.LocalPosition = new Vector3(buttonX, EdgeMargin, -0.5f);
		}

		float x = bubbleAlign == SpeechBubbleAlign.up ? pointsTo.x : pointsTo.x - Width / 2f;
		transform.position = NormalisePixels(new Vector3(x, pointsTo.y + 0.5f, -10f));
		base.RefreshPanel();
	}

	/// <summary>
	/// A bubble without buttons turns its page, or closes after the last, on Space or a click.
	/// </summary>
	public override void PlayerInteract() {
		if (buttons.Count == 0) {
			EventManager.AddEvent(messageIndex < pages.Length - 1 ? (GameEvent)new UIadvanceSpeechBubbleEvent(this) : new UIClosePanelEvent(this));
		}
	}

	public override void Update() {
		if (Registered && Input.GetMouseButtonUp(0)) {
			PlayerInteract();
		}
	}

	/// <summary>
	/// A bubble registered as a pop-up stops blocking the grid when it goes.
	/// </summary>
	public override void Destroy() {
		if (Registered) {
			EventManager.AddEvent(new UIUnregisterPopupPanelEvent(this));
		}
		base.Destroy();
	}
}
