/// <summary>
/// Rat monarch player class whose only addition is the poison stack strike trait.
/// </summary>
public class ClassRatMonarch : PlayerClass
{
	public ClassRatMonarch()
		: base("RatMonarch", 22583, 53261)
	{
		traits.Add(typeof(PoisonStackStrikeEffect));
	}
}
