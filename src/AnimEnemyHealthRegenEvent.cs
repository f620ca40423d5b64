/// <summary>
/// Not stored for replay. poisoned marks an amount eaten by poison stacks rather than health
/// regained.
/// </summary>
public class AnimEnemyHealthRegenEvent : GameEvent
{
	public EnemyBase enemy;
	public GridPos pos;
	public int amount;
	public bool poisoned;
	public float delay;

	public AnimEnemyHealthRegenEvent(EnemyBase _enemy, GridPos _pos, int _amount, bool _poisoned, float _delay)
	{
		enemy = _enemy;
		pos = _pos;
		amount = _amount;
		poisoned = _poisoned;
		delay = _delay;
		storeEvent = false;
	}
}
