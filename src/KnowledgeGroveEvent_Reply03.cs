/// <summary>
/// Event holding a single public enemy field, set once by the constructor.
/// </summary>
public class KnowledgeGroveEvent_Reply03 : GameEvent
{
	public EnemyBase actor;

	public KnowledgeGroveEvent_Reply03(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
