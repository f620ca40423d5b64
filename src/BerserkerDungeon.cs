public class BerserkerDungeon : DungeonBuilderBase
{
	/// <summary>
	/// Same size and settings as BridgeTrollDungeon; only the name differs.
	/// </summary>
	public BerserkerDungeon()
		: base("BerserkerDungeon", 20, 20, 10f, true)
	{
	}
}
