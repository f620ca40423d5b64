/// <summary>
/// The Goat Glade, with its goat quests and gamble (special edition).
/// </summary>
public class GoatGlade_lvl1 : BuildingBase
{
	public GoatGlade_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "GoatGlade_lvl1";
		layerButtonName		= "GoatGlade";
		level				= 1;
		seriesBuildings.Add( typeof( GoatGlade_lvl0 ) );
	}
}
