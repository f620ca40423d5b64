using System;

/// <summary>
/// The Wizards' Tower, where magic users train.
/// </summary>
public class WizardsTower_lvl1 : BuildingBase
{
	public WizardsTower_lvl1() : base( KingdomManager.interfaceManager.KingdomPanel )
	{
		name				= "WizardsTower_lvl1";
		layerButtonName		= "WizardsTower";
		level				= 1;
		upgradeCost			= 1500;
		seriesBuildings.Add( typeof( WizardsTower_lvl3 ) );
	}

	/// <summary>
	/// The next level of this building is not in the game yet.
	/// </summary>
	public override void Upgrade()
	{
		throw new NotImplementedException( "J17" );
	}
}
