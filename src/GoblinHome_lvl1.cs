/// <summary>
/// A home where the goblin heroes of the kingdom live.
/// </summary>
public class GoblinHome_lvl1 : BuildingBase
{
	public GoblinHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "GoblinHome_lvl1";
		layerButtonName		= "GoblinHome";
		level				= 1;
	}
}
