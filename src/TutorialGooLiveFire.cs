/// <summary>
/// Enemy spawned by the live-fire tutorial under the TutorialGoo name, at the given level.
/// </summary>
public class TutorialGooLiveFire : EnemyBase
{
	public TutorialGooLiveFire(int _level)
		: base(_level, "TutorialGoo", 8192 | 5, 1.0f, 1.0f)
	{
	}
}
