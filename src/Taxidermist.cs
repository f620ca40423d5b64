/// <summary>
/// The Taxidermist buys the trophies heroes bring back.
/// </summary>
public class Taxidermist : BuildingBase
{
	public Taxidermist() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Taxidermist";
		layerButtonName		= "Taxidermist";
		level				= 1;
		salesInteractionTypes	= InventoryItemType.Trophy;
	}
}
