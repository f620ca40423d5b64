/// <summary>
/// The Thieves' Den sells shady advantages.
/// </summary>
public class ThiefDen_lvl1 : BuildingBase
{
	public ThiefDen_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "ThiefDen_lvl1";
		layerButtonName		= "ThiefDen";
		level				= 1;
		upgradeCost			= 1500;
		canUpgrade			= true;
		// Links the level 3 den as the next building in this series; Upgrade spawns it.
		seriesBuildings.Add( typeof( ThiefDen_lvl3 ) );
		// At level 1 the Assassin is only possible; level 3 also puts it in classTypes.
		possibleClassTypes.Add( typeof( ClassAssassin ) );
		slots.Add( new ThiefDen_Market() );
		slots.Add( new BuildingSlot() );
		slotTypes.Add( typeof( ThiefDen_BossBet ) );
	}

	public override void Upgrade()
	{
		base.Upgrade();
		// The spawn event for the level 3 den is queued after the base upgrade runs.
		EventManager.AddEvent( new BuildingSpawnEvent( typeof( ThiefDen_lvl3 ) ) );
	}
}
