using System;

/// <summary>
/// A Bazaar trader who stocks quest items in the dungeon.
/// </summary>
public class Bazaar_QuestItems : OccupiedSlot
{
	public Bazaar_QuestItems()
	{
		name			= "Bazaar_QuestItems";
		cost			= 150;
		spriteNumber	= 51215;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
