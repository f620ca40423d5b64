/// <summary>
/// The Knowledge Grove: its keeper trades experience for gold.
/// </summary>
public class KnowledgeGroveSubDungeon : DungeonBuilderBase
{
	public KnowledgeGroveSubDungeon()
		: base("KnowledgeGroveSubDungeon", 5, 5, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new KnowledgeGroveHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(KnowledgeGroveKeeper), GameManager.player.Level, _level, new GridPos(2, 3)));
	}
}
