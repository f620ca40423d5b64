/// <summary>
/// The dungeon's health boosts are swapped for attack boosts, through the EnchantmentHandler.
/// </summary>
public class PickupSwap_HealthForAttack : OccupiedSlot
{
	public PickupSwap_HealthForAttack()
	{
		name			= "PickupSwap_HealthForAttack";
		cost			= 100;
		spriteNumber	= 51224;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new System.NotImplementedException( "J35" );
	}
}
