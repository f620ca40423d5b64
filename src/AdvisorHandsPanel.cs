using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The kingdom tutorial overlay: highlighted boxes, pointing hands and a message, closed by an
/// event type.
/// </summary>
public class AdvisorHandsPanel : InfoPanelBase {
	public TextMeshBase messageText;

	public AdvisorHandsPanel() : base() {}

	/// <summary>
	/// Shows the boxes, hands and message in world space; the handler it registers closes it when
	/// an event of _closeEventType arrives.
	/// </summary>
	public static void CreateNew(List<Rect> _highlightBoxes, List<Vector3> _handPositions, string _message, Vector2 _messagePos,
	                             Type _closeEventType, List<GameEvent> _onCloseFireEventList, TypeWrapper _questType) {
		AdvisorHandsPanel panel = new GameObject("AdvisorHandsPanel").AddComponent<AdvisorHandsPanel>();
		foreach (Rect box in _highlightBoxes) {
			SpriteBase highlight = SpriteLoader.GetSpriteLoader().CreateSmallPaperSprite(box.width, box.height, 0);
			panel.AddChild(highlight);
			highlight.transform.position = new Vector3(box.x, box.y, -5f);
		}
		foreach (Vector3 handPosition in _handPositions) {
			SpriteBase hand = SpriteLoader.GetSpriteLoader().CreateSprite("textures/UI/AdvisorHand", new Vector4(0f, 0f, 32f, 32f), 1f, 1f);
			panel.AddChild(hand);
			hand.transform.position = new Vector3(handPosition.x, handPosition.y, -5.1f);
		}
		panel.messageText = TextMeshBase.CreateNew("fonts/DDcalli_18", TextManager.DefaultTextColour);
		panel.messageText.Width = 8f;
		panel.AddChild(panel.messageText);
		panel.messageText.Text = _message;
		panel.messageText.transform.position = new Vector3(_messagePos.x, _messagePos.y, -5.1f);
		EventManager.AddHandler(new AdvisorHandsPanelHandler(panel, _closeEventType, _onCloseFireEventList, _questType));
	}
}
