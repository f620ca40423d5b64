/// <summary>
/// Dungeon builder under the key "PriestGatewayDungeon"; its settings are fixed base-constructor
/// arguments.
/// </summary>
public class PriestGatewayDungeon : DungeonBuilderBase
{
	public PriestGatewayDungeon()
		: base("PriestGatewayDungeon", 20, 20, 10f, true)
	{
	}
}
