/// <summary>
/// The old compass rose of the demo's map.
/// </summary>
public class MapRose_old : BuildingBase
{
	public MapRose_old() : base( KingdomManager.interfaceManager.MainMapPanel )
	{
		name				= "MapRose_old";
		layerButtonName		= "MapRose";
		level				= 1;
	}
}
