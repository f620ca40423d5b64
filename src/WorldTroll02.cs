/// <summary>
/// An enemy with WorldTroll01's traits: fast regeneration and retreat.
/// </summary>
public class WorldTroll02 : EnemyBase
{
	public WorldTroll02(int _level)
		: base(_level, "WorldTroll02", 8192 | 17, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(FastRegenEffect));
		effects.AddEffect(typeof(RetreatEffect));
	}
}
