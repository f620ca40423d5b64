/// <summary>
/// The Church points the hero to one god's altar (Earthmother).
/// </summary>
public class Church_ChooseGod_Earthmother : OccupiedSlot
{
	public Church_ChooseGod_Earthmother()
	{
		name			= "Church_ChooseGod_Earthmother";
		cost			= 50;
		spriteNumber	= 51220;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodEarthmother ) );
	}
}
