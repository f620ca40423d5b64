/// <summary>
/// The vampires' crypt: vampires out of the player's reach are hidden again in the dark.
/// </summary>
public class VampireCryptDungeon : DungeonBuilderBase
{
	public VampireCryptDungeon()
		: base("VampireCryptDungeon", 20, 20, 10f, true)
	{
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new VampireCryptHandler());
		EventManager.AddEvent(new EnemySpawnEvent(typeof(VampireBoss), (int)bossLevel, _level, new GridPos(-1, -1)));
		for (int i = 0; i < 3; i++)
		{
			EventManager.AddEvent(new EnemySpawnEvent(typeof(Vampire), GameManager.player.Level, _level, new GridPos(-1, -1)));
		}
	}
}
