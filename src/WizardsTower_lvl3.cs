/// <summary>
/// The full Wizards' Tower.
/// </summary>
public class WizardsTower_lvl3 : BuildingBase
{
	public WizardsTower_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "WizardsTower_lvl3";
		layerButtonName		= "WizardsTower";
		level				= 3;
		seriesBuildings.Add( typeof( WizardsTower_lvl1 ) );
	}
}
