/// <summary>
/// Assassin player class that adds an attack handler and a class handler.
/// </summary>
public class ClassAssassin : PlayerClass
{
	public ClassAssassin()
		: base("Assassin", 22565, 53267)
	{
		handlers.Add(typeof(AssassinAttackHandler));
		handlers.Add(typeof(ClassAssassinHandler));
	}
}
