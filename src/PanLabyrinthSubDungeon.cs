/// <summary>
/// Pan's labyrinth: Marwood stands at its centre and speaks when it is entered.
/// </summary>
public class PanLabyrinthSubDungeon : DungeonBuilderBase
{
	public PanLabyrinthSubDungeon()
		: base("PanLabyrinthSubDungeon", 10, 10, 10f, false)
	{
		isRoot = false;
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new PanLabyrinthHandler());
		Marwood marwood = new Marwood(GameManager.player.Level);
		marwood.Setup();
		marwood.PlaceInGrid(_level, 5, 5);
		EventManager.AddEvent(new MarwoodEvent(marwood));
	}
}
