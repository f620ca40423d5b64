using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The kingdom tutorial overlay: highlighted boxes, pointing hands and a message, closed by an
/// event type.
/// </summary>
public static class AdvisorHandsPanel {
	public static void CreateNew(List<Rect> _highlightBoxes, List<Vector3> _handPositions, string _message, Vector2 _messagePos,
	                             Type _closeEventType, List<GameEvent> _onCloseFireEventList, TypeWrapper _questType) {
		throw new NotImplementedException("J15");
	}
}
