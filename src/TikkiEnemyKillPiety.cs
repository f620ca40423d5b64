/// <summary>
/// Tikki Tooki's piety for killing an enemy of lower level.
/// </summary>
public class TikkiEnemyKillPiety : PietyEffectBase
{
	public TikkiEnemyKillPiety()
		: base(2, 52300, string.Format(TextManager.getTextManager().GetText("GodPiety_TikkiTooki_Kill"), 2), false)
	{
	}
}
