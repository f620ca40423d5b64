/// <summary>
/// A dungeon builder that only passes fixed settings to its base.
/// </summary>
public class WizardGatewayDungeon : DungeonBuilderBase
{
	public WizardGatewayDungeon()
		: base("WizardGatewayDungeon", 20, 20, 10f, true)
	{
	}
}
