/// <summary>
/// The Tavern, where a hero and a run are put together.
/// </summary>
public class Tavern : BuildingBase
{
	public Tavern() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Tavern";
		layerButtonName		= "Tavern";
		level				= 1;
	}
}
