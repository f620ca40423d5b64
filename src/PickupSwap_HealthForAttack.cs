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
		foreach( SpawnPickupEventBase spawn in _builder.ItemList )
			if( spawn is ItemSpawnEvent && ((ItemSpawnEvent)spawn).item.GetType() == typeof( HealthPotionItem ) )
				((ItemSpawnEvent)spawn).item = new StrengthPotionItem();
	}
}
