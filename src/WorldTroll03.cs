/// <summary>
/// An enemy with WorldTroll01's traits: fast regeneration and retreat.
/// </summary>
public class WorldTroll03 : EnemyBase
{
	public WorldTroll03(int _level)
		: base(_level, "WorldTroll03", 8192 | 18, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(FastRegenEffect));
		effects.AddEffect(typeof(RetreatEffect));
	}
}
