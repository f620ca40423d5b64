/// <summary>
/// Carries the button for a volume-cycle request and sets storeEvent to false.
/// </summary>
public class VolumeCycleEvent : GameEvent
{
	public TextButton button;

	public VolumeCycleEvent(TextButton _button)
	{
		button = _button;
		storeEvent = false;
	}
}
