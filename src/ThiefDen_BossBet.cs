/// <summary>
/// A bet on the boss: legendary drops are worth half as much again.
/// </summary>
public class ThiefDen_BossBet : OccupiedSlot
{
	public ThiefDen_BossBet()
	{
		name			= "ThiefDen_BossBet";
		cost			= 150;
		spriteNumber	= 51210;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		EventManager.AddHandler( new BossBetHandler() );
	}
}
