/// <summary>
/// A home where the halfling heroes of the kingdom live.
/// </summary>
public class HalflingHome_lvl1 : BuildingBase
{
	public HalflingHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "HalflingHome_lvl1";
		layerButtonName		= "HalflingHome";
		level				= 1;
	}
}
