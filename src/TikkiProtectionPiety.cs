/// <summary>
/// Tikki Tooki's piety for losing death protection.
/// </summary>
public class TikkiProtectionPiety : PietyEffectBase
{
	public TikkiProtectionPiety()
		: base(-10, 52305, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Protection"), -10), false)
	{
	}
}
