/// <summary>
/// The full Church: every god and the conjunction.
/// </summary>
public class Church_lvl3 : BuildingBase
{
	/// <summary>
	/// As at level 1, KingdomManager.interfaceManager must be set before construction.
	/// </summary>
	public Church_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Church_lvl3";
		layerButtonName		= "Church";
		level				= 3;
		// Unlike level 1, this sets no upgrade cost or upgrade flag.
		seriesBuildings.Add( typeof( Church_lvl1 ) );
		classTypes.Add( typeof( ClassPaladin ) );
		possibleClassTypes.Add( typeof( ClassPaladin ) );
		// All nine slots start filled, one for each god plus the conjunction, and no slot types
		// are offered.
		slots.Add( new Church_ChooseGod_Binlor() );
		slots.Add( new Church_ChooseGod_Dracul() );
		slots.Add( new Church_ChooseGod_Earthmother() );
		slots.Add( new Church_ChooseGod_GlowingGuardian() );
		slots.Add( new Church_ChooseGod_Jehora() );
		slots.Add( new Church_ChooseGod_Mystera() );
		slots.Add( new Church_ChooseGod_Taurog() );
		slots.Add( new Church_ChooseGod_TikkiTooki() );
		slots.Add( new Church_Conjunction() );
	}
}
