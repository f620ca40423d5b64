/// <summary>
/// Event carrying the one enemy a triple-dungeon smite concerns.
/// </summary>
public class TripleDungeonSmiteEvent : GameEvent
{
	public EnemyBase enemy;

	public TripleDungeonSmiteEvent(EnemyBase _enemy)
	{
		enemy = _enemy;
	}
}
