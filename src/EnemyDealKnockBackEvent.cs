/// <summary>
/// Records the enemy, the player, the player position, the knock damage and the attack info exactly
/// as passed. storeEvent keeps its default of true, and ToString needs a non-null enemy because it
/// reads enemy.Name.
/// </summary>
public class EnemyDealKnockBackEvent : GameEvent
{
	public EnemyBase enemy;
	public PlayerObject player;
    public AttackInfoObject attackInfo;

	public GridPos playerPosition;

	public int knockDamage;

	public EnemyDealKnockBackEvent(EnemyBase _enemy, PlayerObject _player, GridPos _playerPosition, int _knockDamage, AttackInfoObject _attackInfo)
	{
		enemy = _enemy;
		player = _player;
		knockDamage = _knockDamage;
		playerPosition = _playerPosition;
        attackInfo = _attackInfo;
	}
	
	public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' knocks player back";
	}
}
