/// <summary>
/// The full Thieves' Den, where assassins train.
/// </summary>
public class ThiefDen_lvl3 : BuildingBase
{
	public ThiefDen_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "ThiefDen_lvl3";
		layerButtonName		= "ThiefDen";
		level				= 3;
		// Points back to the level 1 den; no upgrade cost or canUpgrade flag is set at this level.
		seriesBuildings.Add( typeof( ThiefDen_lvl1 ) );
		// Unlike level 1, the Assassin goes into classTypes as well as possibleClassTypes.
		classTypes.Add( typeof( ClassAssassin ) );
		possibleClassTypes.Add( typeof( ClassAssassin ) );
		slots.Add( new ThiefDen_Market() );
		// Level 1 only lists BossBet as a slot type; here it fills a slot.
		slots.Add( new ThiefDen_BossBet() );
		slots.Add( new ThiefDen_Smugglers() );
		slots.Add( new ThiefDen_Bear() );
	}
}
