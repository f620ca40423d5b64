using Common;

/// <summary>
/// Sets auto-advance; fromToggle is true when the player set it with its button.
/// </summary>
public class SetAutoAdvanceEvent : GameEvent
{
	public bool autoAdvance;
	public bool fromToggle;

	public SetAutoAdvanceEvent(bool _autoAdvance, bool _fromToggle)
	{
		autoAdvance = _autoAdvance;
		fromToggle = _fromToggle;
		storeEvent = false;
	}
}
