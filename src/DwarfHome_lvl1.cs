/// <summary>
/// A home where the dwarf heroes of the kingdom live.
/// </summary>
public class DwarfHome_lvl1 : BuildingBase
{
	public DwarfHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "DwarfHome_lvl1";
		layerButtonName		= "DwarfHome";
		level				= 1;
	}
}
