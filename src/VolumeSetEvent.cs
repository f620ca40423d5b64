/// <summary>
/// Carries a volume value for a volume-set request and sets storeEvent to false.
/// </summary>
public class VolumeSetEvent : GameEvent
{
	public float volume;

	public VolumeSetEvent(float _volume)
	{
		volume = _volume;
		storeEvent = false;
	}
}
