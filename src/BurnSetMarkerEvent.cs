/// <summary>
/// Not stored for replay; marks the enemy whose burn is about to deal damage.
/// </summary>
public class BurnSetMarkerEvent : GameEvent
{
	public EnemyBase enemy;

	public BurnSetMarkerEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
		storeEvent = false;
	}
}
