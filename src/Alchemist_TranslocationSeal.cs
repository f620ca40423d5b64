/// <summary>
/// The Alchemist's translocation seal goes into the hero's pack.
/// </summary>
public class Alchemist_TranslocationSeal : OccupiedSlot
{
	public Alchemist_TranslocationSeal()
	{
		name			= "Alchemist_TranslocationSeal";
		cost			= 150;
		spriteNumber	= 51208;
		item			= new TranslocationSealItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new TranslocationSealItem() );
	}
}
