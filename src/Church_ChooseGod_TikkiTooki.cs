/// <summary>
/// The Church points the hero to one god's altar (TikkiTooki).
/// </summary>
public class Church_ChooseGod_TikkiTooki : OccupiedSlot
{
	public Church_ChooseGod_TikkiTooki()
	{
		name			= "Church_ChooseGod_TikkiTooki";
		cost			= 50;
		spriteNumber	= 51225;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodTikkiTooki ) );
	}
}
