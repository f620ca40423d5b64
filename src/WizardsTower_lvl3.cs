/// <summary>
/// The full Wizards' Tower, where blood mages and transmuters train.
/// </summary>
public class WizardsTower_lvl3 : BuildingBase
{
	public WizardsTower_lvl3() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "WizardsTower_lvl3";
		layerButtonName		= "WizardsTower";
		level				= 3;
		seriesBuildings.Add( typeof( WizardsTower_lvl1 ) );
		classTypes.Add( typeof( ClassBloodMage ) );
		classTypes.Add( typeof( ClassTransmuter ) );
		possibleClassTypes.Add( typeof( ClassBloodMage ) );
		possibleClassTypes.Add( typeof( ClassTransmuter ) );
	}
}
