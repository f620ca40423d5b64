/// <summary>
/// The Blacksmith forges a fine sword for the hero's pack.
/// </summary>
public class BlackSmith_Sword : OccupiedSlot
{
	public BlackSmith_Sword()
	{
		name			= "BlackSmith_Sword";
		cost			= 100;
		spriteNumber	= 51200;
		item			= new FineSwordItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new FineSwordItem() );
	}
}
