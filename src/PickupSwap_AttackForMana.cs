/// <summary>
/// The dungeon's strength potions (attack boosts) become mana potions (mana boosts).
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
		SwapPickups( _builder, typeof( StrengthPotionItem ), typeof( ManaPotionItem ) );
	}
}
