/// <summary>
/// The Explorers' Guild collects puzzle pieces from the dungeons; its panel shows puzzles instead
/// of preparations.
/// </summary>
public class ExplorerGuild : BuildingBase
{
	protected PuzzleBase	displayedPuzzle;

	public ExplorerGuild() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "ExplorerGuild";
		layerButtonName		= "ExplorerGuild";
		level				= 1;
		upgradeCost			= 2000;
		seriesBuildings.Add( typeof( ExplorerGuild_lvl2 ) );
	}

	/// <summary>
	/// The puzzle the Puzzles sub-panel opens on; null shows the guild's first puzzle.
	/// </summary>
	public PuzzleBase DisplayedPuzzle	{ get{ return displayedPuzzle; } }

	/// <summary>
	/// Opens the guild's panel on the puzzle that just gained a piece.
	/// </summary>
	public void ShowBuildingPanel( PuzzleBase _puzzle )
	{
		displayedPuzzle = _puzzle;
		ShowBuildingPanel( true );
	}

	/// <summary>
	/// A guild built in play gathers its pieces once the dungeons spawned with it stand.
	/// </summary>
	public override void SetupBuilding()
	{
		base.SetupBuilding();
		EventManager.AddEventAtEndOfQueue( new RefreshExplorersGuildEvent() );
	}

	/// <summary>
	/// The monster race-classes whose unlock holds join the guild before its buttons are set up.
	/// </summary>
	public override void SetupRaceClassOverlayButtons()
	{
		raceClassTypes.Clear();
		if( KingdomManager.questManager.CompleteQuests.Contains( typeof( VampireClassQuest ) ) )
			raceClassTypes.Add( typeof( RaceVampire ), typeof( ClassVampire ) );
		if( KingdomManager.questManager.CompleteQuests.Contains( typeof( GorgonClassQuest ) ) )
			raceClassTypes.Add( typeof( RaceGorgon ), typeof( ClassGorgon ) );
		if( KingdomManager.questManager.CompleteQuests.Contains( typeof( HalfDragonQuest ) ) )
			raceClassTypes.Add( typeof( RaceHalfDragon ), typeof( ClassHalfDragon ) );
		if( KingdomStateHandler.BuildingExists( typeof( GoatGlade_lvl1 ) ) )
			raceClassTypes.Add( typeof( RaceGoatMan ), typeof( ClassGoatMan ) );
		base.SetupRaceClassOverlayButtons();
	}

	/// <summary>
	/// The guild's puzzle: a piece from each dungeon on the map.
	/// </summary>
	public void GatherPuzzle()
	{
		PuzzleBase puzzle = new PuzzleBase();
		foreach( DungeonBuildingBase building in KingdomManager.kingdom.Dungeons )
			puzzle.PuzzleList.Add( new PuzzleBase( building.Dungeon ) );
		InfoCarrier.GetInfoCarrier().Puzzles.Clear();
		InfoCarrier.GetInfoCarrier().Puzzles.Add( puzzle );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		// The level 2 guild is the last level.
		if( GetType() == typeof( ExplorerGuild ) )
			EventManager.AddEvent( new BuildingSpawnEvent( typeof( ExplorerGuild_lvl2 ) ) );
	}
}
