/// <summary>
/// Shown in a boon's effect list: The god gives a wall-blast glyph.
/// </summary>
public class WallBlastGlyphBoonEffect : AppliedEffect
{
	public WallBlastGlyphBoonEffect(EffectManager _manager)
		: base(_manager, 1, 12288 | 75)
	{
	}
}
