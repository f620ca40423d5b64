/// <summary>
/// Carries one enemy reference, taken straight from the constructor argument.
/// </summary>
public class VenusEvent_Reply01 : GameEvent
{
	public EnemyBase actor;

	public VenusEvent_Reply01(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
