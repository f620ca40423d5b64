/// <summary>
/// Goat man player class whose only addition is the goat kill trait.
/// </summary>
public class ClassGoatMan : PlayerClass
{
	public ClassGoatMan()
		: base("GoatMan", 22580, 53258)
	{
		traits.Add(typeof(GoatKillEffect));
	}
}
