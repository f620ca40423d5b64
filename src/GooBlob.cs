/// <summary>
/// Enemy built for a given level; AddTraits gives it CorrosiveStrikeEffect.
/// </summary>
public class GooBlob : EnemyBase
{
	public GooBlob(int _level)
		: base(_level, "GooBlob", 8192 | 5, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffect(typeof(CorrosiveStrikeEffect));
	}
}
