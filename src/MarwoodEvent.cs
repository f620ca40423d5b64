using Common;

/// <summary>
/// Marwood speaks when first met.
/// </summary>
public class MarwoodEvent : GameEvent
{
	public EnemyBase actor;

	public MarwoodEvent(EnemyBase _actor)
	{
		actor = _actor;
		storeEvent = false;
	}
}
