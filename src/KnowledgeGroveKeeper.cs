/// <summary>
/// 
/// </summary>
public class KnowledgeGroveKeeper : EnemyBase
{
	public KnowledgeGroveKeeper(int _level)
		: base(_level, "KnowledgeGroveKeeper", 8192 | 20, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		// The keeper's only trait is a PacifistEffect handed one KnowledgeGroveEvent that names
		// this keeper.
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new KnowledgeGroveEvent(this) }));
	}
}
