/// <summary>
/// The Church points the hero to one god's altar (Binlor).
/// </summary>
public class Church_ChooseGod_Binlor : OccupiedSlot
{
	public Church_ChooseGod_Binlor()
	{
		name			= "Church_ChooseGod_Binlor";
		cost			= 50;
		spriteNumber	= 51218;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodBinlor ) );
	}
}
