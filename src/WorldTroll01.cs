/// <summary>
/// An enemy that adds fast regeneration and retreat to its traits.
/// </summary>
public class WorldTroll01 : EnemyBase
{
	public WorldTroll01(int _level)
		: base(_level, "WorldTroll01", 8192 | 16, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(FastRegenEffect));
		effects.AddEffect(typeof(RetreatEffect));
	}
}
