/// <summary>
/// The free preparation of the potion stall: one health potion in the pack. A restart that wipes
/// the preparations leaves only this.
/// </summary>
public class PotionSlot : OccupiedSlot
{
	public PotionSlot()
	{
		name		= "PotionSlot";
		spriteNumber	= 2048;
		removable	= false;
	}

	public override void PostPlacementEffect( DungeonBuilderBase _builder )
	{
		GiveItem( new HealthPotionItem() );
	}
}
