/// <summary>
/// Tikki Tooki's piety for casting a summon or swap glyph.
/// </summary>
public class TikkiTeleportPiety : PietyEffectBase
{
	public TikkiTeleportPiety()
		: base(3, 52302, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Teleport"), 3), false)
	{
	}
}
