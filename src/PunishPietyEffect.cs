/// <summary>
/// Log entry for a god's punishment; it changes no piety itself.
/// </summary>
public class PunishPietyEffect : PietyEffectBase
{
	public PunishPietyEffect(int _spriteNumber)
		: base(0, _spriteNumber, TextManager.getTextManager().GetText("GodPiety_Punish"), false)
	{
	}
}
