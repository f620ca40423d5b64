/// <summary>
/// The full Blacksmith forges starting equipment.
/// </summary>
public class BlackSmith_lvl3 : BuildingBase
{
	/// <summary>
	/// Passes the kingdom panel from KingdomManager.interfaceManager to the base, so that manager
	/// and its panel must already exist when this building is constructed.
	/// </summary>
	public BlackSmith_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "BlackSmith_lvl3";
		layerButtonName		= "BlackSmith";
		level				= 3;
		// Six slots are added, and they are listed in this order.
		slots.Add( new BlackSmith_Sword() );
		slots.Add( new BlackSmith_Shield() );
		slots.Add( new BlackSmith_ReallyBigSword() );
		slots.Add( new BlackSmith_Badge() );
		slots.Add( new BlackSmith_BearMace() );
		slots.Add( new BlackSmith_Whistle() );
	}
}
