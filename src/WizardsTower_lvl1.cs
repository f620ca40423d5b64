/// <summary>
/// The Wizards' Tower, where magic users train.
/// </summary>
public class WizardsTower_lvl1 : BuildingBase
{
	public WizardsTower_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "WizardsTower_lvl1";
		layerButtonName		= "WizardsTower";
		level				= 1;
		upgradeCost			= 1500;
		canUpgrade			= true;
		// Lists the level-3 tower as part of this building's series.
		seriesBuildings.Add( typeof( WizardsTower_lvl3 ) );
		possibleClassTypes.Add( typeof( ClassBloodMage ) );
		possibleClassTypes.Add( typeof( ClassTransmuter ) );
	}

	public override void Upgrade()
	{
		// The base upgrade runs first, and then a spawn event for the level-3 tower is queued.
		base.Upgrade();
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( WizardsTower_lvl3 ) ) );
	}
}
