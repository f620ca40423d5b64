/// <summary>
/// A home where the gnome heroes of the kingdom live.
/// </summary>
public class GnomeHome_lvl1 : BuildingBase
{
	public GnomeHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "GnomeHome_lvl1";
		layerButtonName		= "GnomeHome";
		level				= 1;
	}
}
