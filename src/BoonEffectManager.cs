/// <summary>
/// The effects a boon lists for display. It has no owner; nothing here is applied to the player.
/// </summary>
public class BoonEffectManager : EffectManager
{
	public BoonEffectManager()
		: base(null)
	{
	}
}
