/// <summary>
/// Half dragon player class whose only addition is the burning strike trait.
/// </summary>
public class ClassHalfDragon : PlayerClass
{
	public ClassHalfDragon()
		: base("HalfDragon", 22582, 53260)
	{
		traits.Add(typeof(BurningStrikeEffect));
	}
}
