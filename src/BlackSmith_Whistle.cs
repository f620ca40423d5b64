/// <summary>
/// The Blacksmith whittles a whistle for the hero's pack.
/// </summary>
public class BlackSmith_Whistle : OccupiedSlot
{
	public BlackSmith_Whistle()
	{
		name			= "BlackSmith_Whistle";
		cost			= 150;
		spriteNumber	= 51203;
		item			= new WhistleItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new WhistleItem() );
	}
}
