/*
 * Holds the player, the enemy and a damage value, and leaves storeEvent at true.
 */
using Common;

public class EnemyDeathGazeEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	
	public int damage;
	
	/// <summary>
	/// The constructor sets neither final health value, so both start at 0.
	/// </summary>
	public int finalPlayerHealth;
	public int finalEnemyHealth;
	
	public EnemyDeathGazeEvent(PlayerObject _player, EnemyBase _enemy, int _damage)
	{
		player = _player;
		enemy = _enemy;
		damage = _damage;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy death gazed at.";
	}
}
