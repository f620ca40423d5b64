/// <summary>
/// Tikki Tooki's piety for taking a second hit from the same enemy.
/// </summary>
public class TikkiDamagePiety : PietyEffectBase
{
	public TikkiDamagePiety()
		: base(-3, 52304, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Damage"), -3), false)
	{
	}
}
