/// <summary>
/// Pairs a player with an enemy, leaves storeEvent true and has a fixed ToString message.
/// </summary>
public class EnemyPoisonStrikeEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public EnemyPoisonStrikeEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Player poisoned. ";
	}
}
