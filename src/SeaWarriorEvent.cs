using Common;

/// <summary>
/// The sea warrior speaks when first met.
/// </summary>
public class SeaWarriorEvent : GameEvent
{
	public EnemyBase actor;

	public SeaWarriorEvent(EnemyBase _actor)
	{
		actor = _actor;
		storeEvent = false;
	}
}
