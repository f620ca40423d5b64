/// <summary>
/// Player race "RatMonarch"; passes the female flag and two fixed numbers to PlayerRace.
/// </summary>
public class RaceRatMonarch : PlayerRace
{
	public RaceRatMonarch(bool _female)
		: base(_female, "RatMonarch", 22536, 53252)
	{
	}
}
