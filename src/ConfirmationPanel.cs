/*
 * Builds a two-button confirmation pop-up on top of ChoicePanel. CreateNew sets the inherited
 * message, buttons, image, alignment and keepSmall fields, then populates and refreshes the panel,
 * shows it and registers it as a pop-up. SetButtonText relabels both buttons afterwards.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A pop-up question with two buttons: the first fires the given event, both close the panel.
/// </summary>
public class ConfirmationPanel : ChoicePanel {
	protected PaperTextButton confirmButton;
	protected PaperTextButton cancelButton;

	public ConfirmationPanel() : base() {}

	public static ConfirmationPanel CreateNew(string _message, Type _eventType, object[] _eventArgs) {
		ConfirmationPanel panel = new GameObject("Confirmation Panel").AddComponent<ConfirmationPanel>();
		panel.confirmButton = PaperTextButton.CreateNew(3f, 1f, TextManager.getTextManager().GetText("System_Button_OK"), 0);
		// On mouse release, the confirm button raises an event of _eventType built from
		// _eventArgs.
		panel.confirmButton.AddEvent(InputEventType.MouseRelease, _eventType, _eventArgs);
		panel.cancelButton = PaperTextButton.CreateNew(3f, 1f, "Cancel", 1);

		panel.message = _message;
		panel.buttons = new List<ButtonBase> { panel.confirmButton, panel.cancelButton };
		// The image is a tiny, fully transparent sprite, so no picture shows.
		panel.image = SpriteLoader.GetSpriteLoader().CreateBlankSprite(0.1f, 0.1f, false);
		panel.image.SetColor(new Color(1f, 1f, 1f, 0f));
		panel.alignment = ImageAlign.left;
		panel.keepSmall = true;

		// Every field above must be set before these calls lay the panel out.
		panel.PopulatePanel();
		panel.RefreshPanel();
		panel.Visible = true;

		EventManager.AddEvent(new UIRegisterPopupPanelEvent(panel, 0.3f));
		return panel;
	}

	public void SetButtonText(string _confirmText, string _cancelText) {
		confirmButton.Text = _confirmText;
		cancelButton.Text = _cancelText;
	}
}
