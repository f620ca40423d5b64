/// <summary>
/// Black market contacts: every gold pile in the run holds one more gold.
/// </summary>
public class ThiefDen_Market : OccupiedSlot
{
	public ThiefDen_Market()
	{
		name			= "ThiefDen_Market";
		cost			= 100;
		spriteNumber	= 51209;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		EventManager.AddHandler( new BlackMarketHandler() );
	}
}
