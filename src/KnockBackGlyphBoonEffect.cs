/// <summary>
/// Shown in a boon's effect list: The god gives a knock-back glyph.
/// </summary>
public class KnockBackGlyphBoonEffect : AppliedEffect
{
	public KnockBackGlyphBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 69)
	{
	}
}
