/// <summary>
/// The dungeon's mana boosts are swapped for health boosts, through the EnchantmentHandler.
/// </summary>
public class PickupSwap_ManaForHealth : OccupiedSlot
{
	public PickupSwap_ManaForHealth()
	{
		name			= "PickupSwap_ManaForHealth";
		cost			= 100;
		spriteNumber	= 51226;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new System.NotImplementedException( "J35" );
	}
}
