/// <summary>
/// The potion stall: a free health potion for every run.
/// </summary>
public class PotionBuilding : BuildingBase
{
	public PotionBuilding() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "PotionBuilding";
		layerButtonName		= "PotionBuilding";
		level				= 1;
		slots.Add( new PotionSlot() );
	}
}
