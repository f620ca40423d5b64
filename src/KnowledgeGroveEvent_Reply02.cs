/// <summary>
/// Carries one enemy reference; the constructor stores whatever it receives, including null.
/// </summary>
public class KnowledgeGroveEvent_Reply02 : GameEvent
{
	public EnemyBase actor;

	public KnowledgeGroveEvent_Reply02(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
