/// <summary>
/// The Town Crier announces the daily run and its leaderboards.
/// </summary>
public class TownCrier : BuildingBase
{
	public TownCrier() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "TownCrier";
		layerButtonName		= "TownCrier";
		level				= 1;
	}
}
