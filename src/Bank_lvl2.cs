/// <summary>
/// The Bank keeps the kingdom's gold.
/// </summary>
public class Bank_lvl2 : BuildingBase
{
	/// <summary>
	/// This is level 2 of the Bank series, and it can be upgraded for 2000.
	/// </summary>
	public Bank_lvl2() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Bank_lvl2";
		layerButtonName		= "Bank";
		level				= 2;
		upgradeCost			= 2000;
		canUpgrade			= true;
		seriesBuildings.Add( typeof( Bank_lvl3 ) );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		// The base upgrade runs first, and then Bank_lvl3 is spawned as the next building.
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( Bank_lvl3 ) ) );
	}
}
