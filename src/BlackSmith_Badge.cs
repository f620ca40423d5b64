/// <summary>
/// The Blacksmith presents a badge of honour for the hero's pack.
/// </summary>
public class BlackSmith_Badge : OccupiedSlot
{
	public BlackSmith_Badge()
	{
		name			= "BlackSmith_Badge";
		cost			= 150;
		spriteNumber	= 51202;
		item			= new BadgeOfHonourItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new BadgeOfHonourItem() );
	}
}
