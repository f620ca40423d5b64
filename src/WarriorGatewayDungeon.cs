/// <summary>
/// A dungeon builder that only passes fixed settings to its base.
/// </summary>
public class WarriorGatewayDungeon : DungeonBuilderBase
{
	public WarriorGatewayDungeon()
		: base("WarriorGatewayDungeon", 20, 20, 10f, true)
	{
	}
}
