/// <summary>
/// The Blacksmith's really big sword for the hero's pack: the Whurr sword, the plain sword with the most damage.
/// </summary>
public class BlackSmith_ReallyBigSword : OccupiedSlot
{
	public BlackSmith_ReallyBigSword()
	{
		name			= "BlackSmith_ReallyBigSword";
		cost			= 250;
		spriteNumber	= 51204;
		item			= new WhurrSwordItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new WhurrSwordItem() );
	}
}
