/// <summary>
/// The dungeon's health potions (health boosts) become strength potions (attack boosts).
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
		SwapPickups( _builder, typeof( HealthPotionItem ), typeof( StrengthPotionItem ) );
	}
}
