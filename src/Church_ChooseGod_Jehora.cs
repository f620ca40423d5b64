/// <summary>
/// The Church points the hero to one god's altar (Jehora).
/// </summary>
public class Church_ChooseGod_Jehora : OccupiedSlot
{
	public Church_ChooseGod_Jehora()
	{
		name			= "Church_ChooseGod_Jehora";
		cost			= 50;
		spriteNumber	= 51222;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodJehoraJeheyu ) );
	}
}
