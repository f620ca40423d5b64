/// <summary>
/// Player race "Vampire"; passes the female flag and two fixed numbers to PlayerRace.
/// </summary>
public class RaceVampire : PlayerRace
{
	public RaceVampire(bool _female)
		: base(_female, "Vampire", 22538, 53253)
	{
	}
}
