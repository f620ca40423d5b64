/*
 * Links the player to the enemy that dies and starts predictedExperience at 0; storeEvent stays
 * true.
 */
using Common;

public class EnemyDeathEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public int predictedExperience;
	
	public EnemyDeathEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
		predictedExperience = 0;
	}
	
	public override string ToString()
	{
		// Reads enemy.Name and enemy.Level, so enemy must be non-null.
		return base.ToString() + " Enemy '" + enemy.Name + "' of level " + enemy.Level + " dies";
	}
}
