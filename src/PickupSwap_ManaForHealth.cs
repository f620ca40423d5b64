/// <summary>
/// The dungeon's mana potions (mana boosts) become health potions (health boosts).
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
		SwapPickups( _builder, typeof( ManaPotionItem ), typeof( HealthPotionItem ) );
	}
}
