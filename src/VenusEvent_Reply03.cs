/// <summary>
/// Holds one enemy passed at construction; callers may later reassign it.
/// </summary>
public class VenusEvent_Reply03 : GameEvent
{
	public EnemyBase actor;

	public VenusEvent_Reply03(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
