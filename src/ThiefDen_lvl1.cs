using System;

/// <summary>
/// The Thieves' Den sells shady advantages.
/// </summary>
public class ThiefDen_lvl1 : BuildingBase
{
	public ThiefDen_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "ThiefDen_lvl1";
		layerButtonName		= "ThiefDen";
		level				= 1;
		upgradeCost			= 1500;
		seriesBuildings.Add( typeof( ThiefDen_lvl3 ) );
		slots.Add( new ThiefDen_Market() );
		slots.Add( new BuildingSlot() );
		slotTypes.Add( typeof( ThiefDen_BossBet ) );
	}

	/// <summary>
	/// The next level of this building is not in the game yet.
	/// </summary>
	public override void Upgrade()
	{
		throw new NotImplementedException( "J17" );
	}
}
