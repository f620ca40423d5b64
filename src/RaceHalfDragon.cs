/// <summary>
/// Player race "HalfDragon"; passes the female flag and two fixed numbers to PlayerRace.
/// </summary>
public class RaceHalfDragon : PlayerRace
{
	public RaceHalfDragon(bool _female)
		: base(_female, "HalfDragon", 22534, 53251)
	{
	}
}
