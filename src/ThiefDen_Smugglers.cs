using System;

/// <summary>
/// Smugglers' goods from the Thieves' Den.
/// </summary>
public class ThiefDen_Smugglers : OccupiedSlot
{
	public ThiefDen_Smugglers()
	{
		name			= "ThiefDen_Smugglers";
		cost			= 150;
		spriteNumber	= 51211;
	}

	public override void PickupGeneration( DungeonBuilderBase _builder )
	{
		throw new NotImplementedException( "J35" );
	}
}
