using System;

/// <summary>
/// The Blacksmith's really big sword.
/// </summary>
public class BlackSmith_ReallyBigSword : OccupiedSlot
{
	public BlackSmith_ReallyBigSword()
	{
		name			= "BlackSmith_ReallyBigSword";
		cost			= 250;
		spriteNumber	= 51204;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
