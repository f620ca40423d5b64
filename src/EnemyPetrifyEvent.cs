/*
 * Holds the player and the enemy with storeEvent left true. ToString reads enemy.Name and
 * enemy.Level, so enemy must be non-null.
 */
using Common;

public class EnemyPetrifyEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	
	public EnemyPetrifyEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' of level " + enemy.Level + " has been petrified";
	}
}
