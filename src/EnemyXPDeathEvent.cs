/*
 * Holds the player and the enemy and keeps storeEvent true. ToString reads enemy.Name and
 * enemy.Level.
 */
using Common;

public class EnemyXPDeathEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	
	public EnemyXPDeathEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' of level " + enemy.Level + " was XP-valuable";
	}
}
