using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// Shows the advisor's hands over the kingdom with a message, for the given quest, until an
/// event of closeEventType arrives. The events of onShowFireEventList are raised when it opens,
/// those of onCloseFireEventList when it closes.
/// </summary>
public class UIShowAdvisorHandPanelEvent : GameEvent
{
	public List<Rect> highlightBoxes;
	public List<Vector3> handPositions;
	public string message;
	public Vector2 messagePos;
	public Type closeEventType;
	public List<GameEvent> onCloseFireEventList;
	public List<GameEvent> onShowFireEventList;
	public TypeWrapper questType;

	public UIShowAdvisorHandPanelEvent(List<Rect> _highlightBoxes, List<Vector3> _handPositions, string _message, Vector2 _messagePos,
		Type _closeEventType, List<GameEvent> _onCloseFireEventList, List<GameEvent> _onShowFireEventList, Type _questType)
	{
		highlightBoxes = _highlightBoxes;
		handPositions = _handPositions;
		message = _message;
		messagePos = _messagePos;
		closeEventType = _closeEventType;
		onCloseFireEventList = _onCloseFireEventList;
		onShowFireEventList = _onShowFireEventList;
		questType = new TypeWrapper(_questType);
		storeEvent = false;
	}
}
