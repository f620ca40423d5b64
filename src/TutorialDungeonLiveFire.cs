/// <summary>
/// The live-fire tutorial: a fixed level laid out for the steps of TutorialLiveFireHandler. The
/// start room with its two waypoints and a first enemy at (11,8), a room of weak enemies beyond
/// (12,7) and a stronger one at (16,6), the fireball glyph at (16,10) with two goos to burn at
/// (15,13) and (17,13), two corridors west past a potion at (7,17) to the boss at (3,8), and the
/// way out at (3,4) behind the wall that victory takes down.
/// </summary>
public class TutorialDungeonLiveFire : DungeonBuilderBase
{
	// The floor, as rectangles (x0, y0, x1, y1); everything else is wall.
	static readonly int[][] floors = {
		new[] { 8, 7, 11, 11 }, new[] { 12, 5, 17, 8 }, new[] { 14, 9, 18, 19 },
		new[] { 7, 15, 13, 16 }, new[] { 7, 17, 7, 17 }, new[] { 7, 18, 13, 19 }, new[] { 1, 5, 6, 19 } };

	// The enemies as (level, x, y), met in that order; the boss and its trophy are spawned apart.
	static readonly int[][] enemies = {
		new[] { 1, 11, 8 }, new[] { 1, 12, 5 }, new[] { 1, 14, 5 }, new[] { 1, 13, 8 }, new[] { 1, 15, 8 },
		new[] { 2, 16, 6 }, new[] { 2, 17, 13 },
		new[] { 1, 5, 15 }, new[] { 1, 5, 18 }, new[] { 1, 4, 17 }, new[] { 1, 6, 17 },
		new[] { 2, 2, 18 }, new[] { 2, 3, 19 }, new[] { 2, 1, 16 }, new[] { 2, 3, 15 }, new[] { 2, 2, 13 }, new[] { 2, 5, 13 },
		new[] { 2, 1, 11 }, new[] { 2, 4, 12 }, new[] { 2, 6, 11 }, new[] { 2, 2, 10 }, new[] { 2, 5, 10 }, new[] { 2, 6, 7 },
		new[] { 3, 1, 6 }, new[] { 3, 4, 6 }, new[] { 3, 6, 5 }, new[] { 3, 1, 14 } };

	public TutorialDungeonLiveFire()
		: base("TutorialDungeonLiveFire", 20, 20, 10f, false)
	{
	}

	public override void AddEncounter(GridLevel _level)
	{
		EventManager.AddHandler(new TutorialLiveFireHandler());
	}

	/// <summary>
	/// The fixed level, the player at (9,9) between the two waypoints.
	/// </summary>
	public override GridLevel BuildLevel()
	{
		myGrid = GridLevel.CreateNew(xBlocks, yBlocks, isRoot, new Tileset(nameKey));
		foreach (GridBlock block in myGrid.terrain)
			block.Flags = GridFlags.Destructible;
		foreach (int[] r in floors)
			for (int i = r[0]; i <= r[2]; i++)
				for (int j = r[1]; j <= r[3]; j++)
					myGrid.terrain[i, j].Flags = GridFlags.Passable;
		GameManager.player.PlaceInGrid(myGrid, 9, 9);
		MoveHandler.Reveal(myGrid, 9, 9, false);
		myGrid.RenderTextures();
		return myGrid;
	}

	/// <summary>
	/// The enemies, the goo at (15,13) carrying the sensation stone to convert, the boss its head;
	/// the fireball glyph, potions and the hidden way out.
	/// </summary>
	public override void Populate()
	{
		foreach (int[] e in enemies)
			EventManager.AddEvent(new EnemySpawnEvent(typeof(TutorialGooLiveFire), e[0], myGrid, new GridPos(e[1], e[2])));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(TutorialGooLiveFire), 2, myGrid, new GridPos(15, 13), new SensationStoneItem()));
		EventManager.AddEvent(new EnemySpawnEvent(typeof(GooBlobBoss), 5, myGrid, new GridPos(3, 8), new GooBlobBossHeadItem()));
		EventManager.AddEvent(new ItemSpawnEvent(myGrid, new GridPos(16, 10), new FireballGlyph()));
		foreach (GridPos pos in new[] { new GridPos(7, 17), new GridPos(4, 19), new GridPos(3, 11) })
			EventManager.AddEvent(new ItemSpawnEvent(myGrid, pos, new HealthPotionItem()));
		foreach (GridPos pos in new[] { new GridPos(1, 19), new GridPos(5, 6) })
			EventManager.AddEvent(new ItemSpawnEvent(myGrid, pos, new ManaPotionItem()));
		new DungeonExitInteraction(3083).PlaceInGrid(myGrid, 3, 4);
	}
}
