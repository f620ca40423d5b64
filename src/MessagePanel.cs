/*
 * CreateNew stores the message and builds the text and the OK button. RefreshPanel later fills in
 * the text, sizes the paper to fit it and places both, so the layout waits until a refresh.
 */
using UnityEngine;

/// <summary>
/// A queued message on paper in the middle of the screen, closed by its OK button.
/// </summary>
public class MessagePanel : InfoPanelBase {
	protected string message;
	protected TextMeshBase messageText;
	protected PaperTextButton okButton;

	public MessagePanel() : base() {}

	public static MessagePanel CreateNew(string _message) {
		MessagePanel panel = new GameObject("MessagePanel").AddComponent<MessagePanel>();
		panel.message = _message;
		panel.PopulatePanel();
		return panel;
	}

	/// <summary>
	/// The text and button must exist before RefreshPanel runs, because it reads their sizes.
	/// </summary>
	protected override void PopulatePanel() {
		messageText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		messageText.Width = 12f;
		AddChild(messageText);
		okButton = PaperTextButton.CreateNew(3f, 1f, "OK", 0);
		okButton.AddEvent(InputEventType.MouseRelease, typeof(UIClosePanelEvent), this);
		AddChild(okButton);
	}

	public override void RefreshPanel() {
		messageText.Text = message;
		// Width is the text width plus 1.2, and height adds the button and 1.6. A 12-wide text 3
		// high with a 1-high button gives 13.2 by 5.6.
		SetBackground(SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(messageText.Width + 1.2f, messageText.Height + okButton.Height + 1.6f, 0));
		messageText.LocalPosition = new Vector3(0.6f, Height - 0.6f, -0.1f);
		// Centres the button horizontally, 0.5 above the bottom edge.
		okButton.LocalPosition = new Vector3((Width - okButton.Width) / 2f, 0.5f, -0.1f);
		MoveToCenterOfScreen(-15f);
		base.RefreshPanel();
	}
}
