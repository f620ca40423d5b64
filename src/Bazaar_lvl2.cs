/// <summary>
/// The Bazaar's traders follow the hero into the dungeon.
/// </summary>
public class Bazaar_lvl2 : BuildingBase
{
	/// <summary>
	/// This is level 2 of the Bazaar, and it can be upgraded for 2500 into Bazaar_lvl3.
	/// </summary>
	public Bazaar_lvl2() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Bazaar_lvl2";
		layerButtonName		= "Bazaar";
		level				= 2;
		upgradeCost			= 2500;
		canUpgrade			= true;
		seriesBuildings.Add( typeof( Bazaar_lvl3 ) );
		// Two filled slots come with one empty BuildingSlot. Bazaar_QuestItems is listed in
		// slotTypes instead of being placed, unlike in Bazaar_lvl3.
		slots.Add( new Bazaar_SummonShop() );
		slots.Add( new Bazaar_Apothecary() );
		slots.Add( new BuildingSlot() );
		slotTypes.Add( typeof( Bazaar_QuestItems ) );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( Bazaar_lvl3 ) ) );
	}
}
