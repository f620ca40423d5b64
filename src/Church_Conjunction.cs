using System;

/// <summary>
/// The Church's conjunction blessing.
/// </summary>
public class Church_Conjunction : OccupiedSlot
{
	public Church_Conjunction()
	{
		name			= "Church_Conjunction";
		cost			= 200;
		spriteNumber	= 51217;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
