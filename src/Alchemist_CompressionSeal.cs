/// <summary>
/// The Alchemist's compression seal goes into the hero's pack.
/// </summary>
public class Alchemist_CompressionSeal : OccupiedSlot
{
	public Alchemist_CompressionSeal()
	{
		name			= "Alchemist_CompressionSeal";
		cost			= 150;
		spriteNumber	= 51206;
		item			= new CompressionSealItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new CompressionSealItem() );
	}
}
