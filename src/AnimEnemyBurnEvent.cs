/// <summary>
/// Not stored for replay. fromAttack is true when a player hit sets off the burn and false when
/// the burn ticks on a regeneration.
/// </summary>
public class AnimEnemyBurnEvent : GameEvent
{
	public EnemyBase enemy;
	public GridPos pos;
	public bool fromAttack;
	public float delay;

	public AnimEnemyBurnEvent(EnemyBase _enemy, GridPos _pos, bool _fromAttack, float _delay)
	{
		enemy = _enemy;
		pos = _pos;
		fromAttack = _fromAttack;
		delay = _delay;
		storeEvent = false;
	}
}
