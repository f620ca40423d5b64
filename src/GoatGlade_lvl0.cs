/// <summary>
/// A quiet glade where goats gather (special edition).
/// </summary>
public class GoatGlade_lvl0 : BuildingBase
{
	public GoatGlade_lvl0() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "GoatGlade_lvl0";
		layerButtonName		= "GoatGlade";
		level				= 0;
		upgradeCost			= 1000;
		canUpgrade			= true;
		seriesBuildings.Add( typeof( GoatGlade_lvl1 ) );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( GoatGlade_lvl1 ) ) );
	}
}
