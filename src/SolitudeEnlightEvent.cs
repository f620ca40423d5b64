/// <summary>
/// Wraps one enemy in an event; the field stays public and mutable.
/// </summary>
public class SolitudeEnlightEvent : GameEvent
{
	public EnemyBase actor;

	public SolitudeEnlightEvent(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
