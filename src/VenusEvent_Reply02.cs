/// <summary>
/// Event object storing its enemy argument in a public, writable field.
/// </summary>
public class VenusEvent_Reply02 : GameEvent
{
	public EnemyBase actor;

	public VenusEvent_Reply02(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
