/// <summary>
/// Event object carrying one enemy, stored unchecked at construction and publicly reassignable.
/// </summary>
public class KnowledgeGroveEvent_Reply01 : GameEvent
{
	public EnemyBase actor;

	public KnowledgeGroveEvent_Reply01(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
