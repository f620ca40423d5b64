/// <summary>
/// The Adventurers' Guild trains fighters and keeps four lockers of items between runs.
/// </summary>
public class AdventurersGuild_lvl2 : BuildingBase
{
	/// <summary>
	/// Level two of the guild: canUpgrade is on, the upgrade costs 2500, and only fighters train
	/// here.
	/// </summary>
	public AdventurersGuild_lvl2() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "AdventurersGuild_lvl2";
		layerButtonName		= "AdventurersGuild";
		level				= 2;
		upgradeCost			= 2500;
		canUpgrade			= true;
		salesInteractionTypes	= InventoryItemType.Lockerable;
		// Links to the level-three building, which links back to this type.
		seriesBuildings.Add( typeof( AdventurersGuild_lvl3 ) );
		classTypes.Add( typeof( ClassFighter ) );
		possibleClassTypes.Add( typeof( ClassFighter ) );
		// Four lockers at this level; level three has six.
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
		slots.Add( new LockerSlot() );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		// After the base upgrade, an event spawns the level-three guild.
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( AdventurersGuild_lvl3 ) ) );
	}
}
