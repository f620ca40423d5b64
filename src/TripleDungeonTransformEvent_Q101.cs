/// <summary>
/// Event carrying the one enemy a triple-dungeon transform concerns.
/// </summary>
public class TripleDungeonTransformEvent_Q101 : GameEvent
{
	public EnemyBase enemy;

	public TripleDungeonTransformEvent_Q101(EnemyBase _enemy)
	{
		enemy = _enemy;
	}
}
