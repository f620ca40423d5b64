/// <summary>
/// A DungeonBuilderBase fixed to its own name and constant settings, adding nothing else.
/// </summary>
public class ThiefGatewayDungeon : DungeonBuilderBase
{
	public ThiefGatewayDungeon()
		: base("ThiefGatewayDungeon", 20, 20, 10f, true)
	{
	}
}
