/// <summary>
/// The map entry for the wizards' gateway dungeon.
/// Its dungeon class is not in the game yet, so the entry cannot be picked.
/// </summary>
public class WizardGatewayDungeon_Building : DungeonBuildingBase
{
	public WizardGatewayDungeon_Building()
	{
		name				= "WizardGatewayDungeon_Building";
		layerButtonName		= "WizardGatewayDungeon";
	}
}
