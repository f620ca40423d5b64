/// <summary>
/// Not stored for replay; plays the god anger animation after the delay.
/// </summary>
public class AnimGodAngerEvent : GameEvent
{
	public float delay;

	public AnimGodAngerEvent(float _delay)
	{
		delay = _delay;
		storeEvent = false;
	}
}
