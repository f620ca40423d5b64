/// <summary>
/// The full Bazaar, where shop items can also be vetoed.
/// </summary>
public class Bazaar_lvl3 : BuildingBase
{
	public Bazaar_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Bazaar_lvl3";
		layerButtonName		= "Bazaar";
		level				= 3;
		seriesBuildings.Add( typeof( Bazaar_lvl2 ) );
		slots.Add( new Bazaar_SummonShop() );
		slots.Add( new Bazaar_Apothecary() );
		slots.Add( new Bazaar_QuestItems() );
		slots.Add( new Bazaar_Tier3Items() );
	}
}
