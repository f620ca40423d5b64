/// <summary>
/// Tikki Tooki's piety for poisoning an enemy for the first time.
/// </summary>
public class TikkiPoisonPiety : PietyEffectBase
{
	public TikkiPoisonPiety()
		: base(1, 52303, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Poison"), 1), false)
	{
	}
}
