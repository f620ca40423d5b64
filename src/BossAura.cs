/// <summary>
/// The invisible aura marking the blocks around a boss.
/// </summary>
public class BossAura : PickupBase
{
	public BossAura()
		: base(null, -1)
	{
	}
}
