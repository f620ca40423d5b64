/// <summary>
/// The dungeon's attack boosts are swapped for mana boosts, through the EnchantmentHandler.
/// </summary>
public class PickupSwap_AttackForMana : OccupiedSlot
{
	public PickupSwap_AttackForMana()
	{
		name			= "PickupSwap_AttackForMana";
		cost			= 100;
		spriteNumber	= 51225;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new System.NotImplementedException( "J35" );
	}
}
