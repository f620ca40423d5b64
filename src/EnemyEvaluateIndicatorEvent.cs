/// <summary>
/// Names an enemy, starts qualify at false and leaves storeEvent true.
/// </summary>
public class EnemyEvaluateIndicatorEvent : GameEvent
{
	public EnemyBase enemy;
	public bool qualify;

	public EnemyEvaluateIndicatorEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
		qualify = false;
	}
}
