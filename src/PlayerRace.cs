/// <summary>
/// A race the adventurer can be. Subclasses set the names, the icon and building sprites and the
/// portrait folder; _female picks the female form.
/// </summary>
public class PlayerRace
{
	protected string name;
	protected string description;
	protected string portraitName;
	protected int spriteNum;
	protected int buildingSpriteNum;
	protected bool female;

	public string Name { get { return name; } }
	public string Description { get { return description; } }
	public string PortraitName { get { return portraitName; } }
	public int SpriteNum { get { return spriteNum; } }
	public int BuildingSpriteNum { get { return buildingSpriteNum; } }

	/// <summary>
	/// Reads the race's texts from the text table under "RaceName_"/"RaceDesc_" + _key. The
	/// female icon follows the male one on the sheet.
	/// </summary>
	protected PlayerRace(bool _female, string _key, int _spriteNum, int _buildingSpriteNum)
	{
		TextManager text = TextManager.getTextManager();
		female = _female;
		name = text.GetText("RaceName_" + _key);
		description = text.GetText("RaceDesc_" + _key);
		portraitName = _key;
		spriteNum = _female ? _spriteNum + 1 : _spriteNum;
		buildingSpriteNum = _buildingSpriteNum;
	}
}
