using Common;

/// <summary>
/// Moves a slider by a relative change.
/// </summary>
public class SlideChangeEvent : GameEvent
{
	public Slider parent;
	public float change;

	public SlideChangeEvent(Slider _parent, float _change)
	{
		parent = _parent;
		change = _change;
		storeEvent = false;
	}
}
