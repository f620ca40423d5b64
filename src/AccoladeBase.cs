/// <summary>
/// A badge a run can earn. Subclasses set the names, the gold it pays the first time it is won,
/// its flag and its icon.
/// </summary>
public class AccoladeBase
{
	protected string name;
	protected string description;
	protected int score;
	protected AccoladesEnum flagEnum;
	protected int spriteNumber;

	public string Name { get { return name; } }
	public string Description { get { return description; } }
	public int Score { get { return score; } }
	public AccoladesEnum FlagEnum { get { return flagEnum; } }

	/// <summary>
	/// Reads the badge's texts from the text table under "AccoladeName_"/"AccoladeDesc_" + _key.
	/// </summary>
	protected AccoladeBase(string _key, AccoladesEnum _flag, int _score, int _spriteNumber)
	{
		name = TextManager.getTextManager().GetText("AccoladeName_" + _key);
		description = TextManager.getTextManager().GetText("AccoladeDesc_" + _key);
		flagEnum = _flag;
		score = _score;
		spriteNumber = _spriteNumber;
	}

	/// <summary>
	/// The badge icon at 1x1.
	/// </summary>
	public SpriteBase GetSprite()
	{
		return SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNumber, 1f, 1f);
	}
}
