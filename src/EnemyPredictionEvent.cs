/*
 * Pairs the player with the engaged enemy and keeps storeEvent true. ToString dereferences enemy
 * for its Name and Level.
 */
using Common;

public class EnemyPredictionEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	
	public EnemyPredictionEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' of level " + enemy.Level + " engaged";
	}
}
