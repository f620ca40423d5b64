/// <summary>
/// Tikki Tooki's piety for dodging an attack.
/// </summary>
public class TikkiDodgePiety : PietyEffectBase
{
	public TikkiDodgePiety()
		: base(2, 52301, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Dodge"), 2), false)
	{
	}
}
