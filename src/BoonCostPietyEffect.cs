/// <summary>
/// Log entry for the piety a boon costs (or, for Tribute, gives).
/// </summary>
public class BoonCostPietyEffect : PietyEffectBase
{
	public BoonCostPietyEffect(int _pietyNum)
		: base(_pietyNum, 0, string.Format(TextManager.getTextManager().GetText("GodPiety_BoonCost"), _pietyNum), true)
	{
	}

	public BoonCostPietyEffect(int _pietyNum, int _spriteNumber, string _boonName)
		: base(_pietyNum, _spriteNumber, string.Format(TextManager.getTextManager().GetText("GodPiety_BoonCostNamed"), _boonName, _pietyNum), true)
	{
	}
}
