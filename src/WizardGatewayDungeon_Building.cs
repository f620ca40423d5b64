/// <summary>
/// The map entry for the wizards' gateway dungeon.
/// </summary>
public class WizardGatewayDungeon_Building : DungeonBuildingBase
{
	public WizardGatewayDungeon_Building()
	{
		name				= "WizardGatewayDungeon_Building";
		layerButtonName		= "WizardGatewayDungeon";
		dungeonType			= typeof( WizardGatewayDungeon );
	}
}
