/// <summary>
/// Vampire player class whose only addition is the player life steal trait.
/// </summary>
public class ClassVampire : PlayerClass
{
	public ClassVampire()
		: base("Vampire", 22584, 53262)
	{
		traits.Add(typeof(PlayerLifeStealEffect));
	}
}
