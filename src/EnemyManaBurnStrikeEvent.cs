/// <summary>
/// Pairs a player with an enemy and keeps storeEvent true; ToString uses only a fixed message.
/// </summary>
public class EnemyManaBurnStrikeEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;

	public EnemyManaBurnStrikeEvent(PlayerObject _player, EnemyBase _enemy)
	{
		player = _player;
		enemy = _enemy;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Player Mana Burned";
	}
}
