/// <summary>
/// The Church points the hero to one god's altar (Taurog).
/// </summary>
public class Church_ChooseGod_Taurog : OccupiedSlot
{
	public Church_ChooseGod_Taurog()
	{
		name			= "Church_ChooseGod_Taurog";
		cost			= 50;
		spriteNumber	= 51224;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodTaurog ) );
	}
}
