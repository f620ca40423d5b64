using System;
using System.Collections.Generic;

/// <summary>
/// The Church's conjunction blessing: the altars of two of its gods not yet in the run come to the dungeon.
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
		List<Type> gods = new List<Type> { typeof( GodBinlor ), typeof( GodDracul ), typeof( GodEarthmother ), typeof( GodGlowingGuardian ),
			typeof( GodJehoraJeheyu ), typeof( GodMysteraAnnur ), typeof( GodTaurog ), typeof( GodTikkiTooki ) };
		gods.RemoveAll( InfoCarrier.GetInfoCarrier().GodTypes.Contains );
		for( int i = 0; i < 2 && gods.Count > 0; i++ )
		{
			Type god = gods[ Recipe.Range( 0, gods.Count, RandomType.Random ) ];
			gods.Remove( god );
			PlaceAltar( _builder, god );
		}
	}
}
