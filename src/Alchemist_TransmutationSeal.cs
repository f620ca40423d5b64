/// <summary>
/// The Alchemist's transmutation seal goes into the hero's pack.
/// </summary>
public class Alchemist_TransmutationSeal : OccupiedSlot
{
	public Alchemist_TransmutationSeal()
	{
		name			= "Alchemist_TransmutationSeal";
		cost			= 150;
		spriteNumber	= 51207;
		item			= new TransmutationSealItem();
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new TransmutationSealItem() );
	}
}
