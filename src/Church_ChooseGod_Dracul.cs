/// <summary>
/// The Church points the hero to one god's altar (Dracul).
/// </summary>
public class Church_ChooseGod_Dracul : OccupiedSlot
{
	public Church_ChooseGod_Dracul()
	{
		name			= "Church_ChooseGod_Dracul";
		cost			= 50;
		spriteNumber	= 51219;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodDracul ) );
	}
}
