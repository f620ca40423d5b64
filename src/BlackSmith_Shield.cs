/// <summary>
/// The Blacksmith makes a tower shield for the hero's pack.
/// </summary>
public class BlackSmith_Shield : OccupiedSlot
{
	public BlackSmith_Shield()
	{
		name			= "BlackSmith_Shield";
		cost			= 100;
		spriteNumber	= 51201;
		item			= new TowerShieldItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new TowerShieldItem() );
	}
}
