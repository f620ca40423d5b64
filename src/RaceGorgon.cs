/// <summary>
/// Player race "Gorgon"; passes the female flag and two fixed numbers to PlayerRace.
/// </summary>
public class RaceGorgon : PlayerRace
{
	public RaceGorgon(bool _female)
		: base(_female, "Gorgon", 22532, 53250)
	{
	}
}
