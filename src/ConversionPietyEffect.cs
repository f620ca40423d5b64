/// <summary>
/// Log entry for the piety paid to convert to another god.
/// </summary>
public class ConversionPietyEffect : PietyEffectBase
{
	public ConversionPietyEffect(int _pietyNum, int _spriteNumber)
		: base(_pietyNum, _spriteNumber, string.Format(TextManager.getTextManager().GetText("GodPiety_Conversion"), _pietyNum), true)
	{
	}
}
