using System;

/// <summary>
/// A Bazaar trader who stocks the finest items in the dungeon.
/// </summary>
public class Bazaar_Tier3Items : OccupiedSlot
{
	public Bazaar_Tier3Items()
	{
		name			= "Bazaar_Tier3Items";
		cost			= 250;
		spriteNumber	= 51216;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
