/// <summary>
/// The Blacksmith's bear mace for the hero's pack: the corrosive stick, the one club the code holds.
/// </summary>
public class BlackSmith_BearMace : OccupiedSlot
{
	public BlackSmith_BearMace()
	{
		name			= "BlackSmith_BearMace";
		cost			= 250;
		spriteNumber	= 51205;
		item			= new CorrosiveStickItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new CorrosiveStickItem() );
	}
}
