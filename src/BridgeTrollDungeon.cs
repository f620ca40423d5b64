/// <summary>
/// Sets up DungeonBuilderBase with fixed values and overrides nothing.
/// </summary>
public class BridgeTrollDungeon : DungeonBuilderBase
{
	public BridgeTrollDungeon()
		: base("BridgeTrollDungeon", 20, 20, 10f, true)
	{
	}
}
