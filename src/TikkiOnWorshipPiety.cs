/// <summary>
/// Tikki Tooki's log entry on being worshipped, when the god hands out a first-strike glyph.
/// </summary>
public class TikkiOnWorshipPiety : PietyEffectBase
{
	public TikkiOnWorshipPiety(int _pietyNum)
		: base(_pietyNum, 52306, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Worship"), _pietyNum), false)
	{
	}
}
