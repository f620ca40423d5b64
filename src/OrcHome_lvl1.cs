/// <summary>
/// A home where the orc heroes of the kingdom live.
/// </summary>
public class OrcHome_lvl1 : BuildingBase
{
	public OrcHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "OrcHome_lvl1";
		layerButtonName		= "OrcHome";
		level				= 1;
	}
}
