/// <summary>
/// The Alchemist brews seals for the hero's pack.
/// </summary>
public class Alchemist_lvl2 : BuildingBase
{
	public Alchemist_lvl2() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "Alchemist_lvl2";
		layerButtonName		= "Alchemist";
		level				= 2;
		upgradeCost			= 3000;
		slots.Add( new Alchemist_CompressionSeal() );
		slots.Add( new Alchemist_TransmutationSeal() );
		slots.Add( new Alchemist_TranslocationSeal() );
	}
}
