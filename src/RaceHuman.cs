/// <summary>
/// Player race "Human"; passes the female flag and two fixed numbers to PlayerRace.
/// </summary>
public class RaceHuman : PlayerRace
{
	public RaceHuman(bool _female)
		: base(_female, "Human", 22528, 53248)
	{
	}
}
