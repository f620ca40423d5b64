/// <summary>
/// The full Bank sells extra locker and veto slots.
/// </summary>
public class Bank_lvl3 : BuildingBase
{
	public Bank_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Bank_lvl3";
		layerButtonName		= "Bank";
		level				= 3;
		seriesBuildings.Add( typeof( Bank_lvl2 ) );
	}
}
