/// <summary>
/// The Witch brews potions; one of them can be taken on a run, chosen in the WitchPanel, where
/// choosing another replaces it.
/// </summary>
public class Witch_lvl3 : BuildingBase
{
	public Witch_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Witch_lvl3";
		layerButtonName		= "Witch";
		level				= 3;
		// The middle of the hut's 60-pixel button at (125, 345) in the kingdom's layer file, y down.
		overlayCenterPoint	= new UnityEngine.Vector3( 155f / 30f, -375f / 30f, 0f );
		slots.Add( new Witch_Potion( typeof( DodgePotionItem ), 60 ) );
		slots.Add( new Witch_Potion( typeof( ReflexPotionItem ), 60 ) );
		slots.Add( new Witch_Potion( typeof( StrengthPotionItem ), 80 ) );
		slots.Add( new Witch_Potion( typeof( CrushingPotionItem ), 80 ) );
		slots.Add( new Witch_Potion( typeof( AntidotePotionItem ), 40 ) );
		slots.Add( new Witch_Potion( typeof( DamageToManaPotionItem ), 100 ) );
		slots.Add( new Witch_Potion( typeof( ManaFortitudePotionItem ), 100 ) );
	}
}
