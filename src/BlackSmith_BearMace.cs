using System;

/// <summary>
/// The Blacksmith's bear mace.
/// </summary>
public class BlackSmith_BearMace : OccupiedSlot
{
	public BlackSmith_BearMace()
	{
		name			= "BlackSmith_BearMace";
		cost			= 250;
		spriteNumber	= 51205;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
