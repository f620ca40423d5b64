/// <summary>
/// The Church points the hero to one god's altar (GlowingGuardian).
/// </summary>
public class Church_ChooseGod_GlowingGuardian : OccupiedSlot
{
	public Church_ChooseGod_GlowingGuardian()
	{
		name			= "Church_ChooseGod_GlowingGuardian";
		cost			= 50;
		spriteNumber	= 51221;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		PlaceAltar( _builder, typeof( GodGlowingGuardian ) );
	}
}
