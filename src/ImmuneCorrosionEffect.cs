/// <summary>
/// Applied effect built with a count of 1 and a fixed id.
/// </summary>
public class ImmuneCorrosionEffect : AppliedEffect
{
	public ImmuneCorrosionEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 21)
	{
	}
}
