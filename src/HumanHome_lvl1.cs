/// <summary>
/// A home where the human heroes of the kingdom live.
/// </summary>
public class HumanHome_lvl1 : BuildingBase
{
	public HumanHome_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "HumanHome_lvl1";
		layerButtonName		= "HumanHome";
		level				= 1;
		raceTypes.Add( typeof( RaceHuman ) );
	}
}
