using System;

/// <summary>
/// The Thieves' Den's bear.
/// </summary>
public class ThiefDen_Bear : OccupiedSlot
{
	public ThiefDen_Bear()
	{
		name			= "ThiefDen_Bear";
		cost			= 200;
		spriteNumber	= 51212;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
