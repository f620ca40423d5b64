using Common;

/// <summary>
/// A button of a toggle group was turned on.
/// </summary>
public class ToggleGroupClickEvent : GameEvent
{
	public ToggleButtonGroup group;
	public PrepOverlayToggleButton button;

	public ToggleGroupClickEvent(ToggleButtonGroup _group, PrepOverlayToggleButton _button)
	{
		group = _group;
		button = _button;
		storeEvent = false;
	}
}
