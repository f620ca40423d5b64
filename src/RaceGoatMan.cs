/// <summary>
/// Player race "GoatMan"; passes the female flag and two fixed numbers to PlayerRace.
/// </summary>
public class RaceGoatMan : PlayerRace
{
	public RaceGoatMan(bool _female)
		: base(_female, "GoatMan", 22530, 53249)
	{
	}
}
