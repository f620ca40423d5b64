/// <summary>
/// The Church points the hero to one god's altar (Mystera).
/// </summary>
public class Church_ChooseGod_Mystera : OccupiedSlot
{
	public Church_ChooseGod_Mystera()
	{
		name			= "Church_ChooseGod_Mystera";
		cost			= 50;
		spriteNumber	= 51223;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodMysteraAnnur ) );
	}
}
