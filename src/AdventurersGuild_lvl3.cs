/// <summary>
/// The full Adventurers' Guild: six lockers, more can be bought at the Bank.
/// </summary>
public class AdventurersGuild_lvl3 : BuildingBase
{
	public AdventurersGuild_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "AdventurersGuild_lvl3";
		layerButtonName		= "AdventurersGuild";
		level				= 3;
		salesInteractionTypes	= InventoryItemType.Lockerable;
		seriesBuildings.Add( typeof( AdventurersGuild_lvl2 ) );
		classTypes.Add( typeof( ClassFighter ) );
		possibleClassTypes.Add( typeof( ClassFighter ) );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
	}
}
