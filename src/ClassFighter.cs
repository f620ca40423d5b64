/// <summary>
/// Fighter player class with a death protection trait and its matching handler.
/// </summary>
public class ClassFighter : PlayerClass
{
	public ClassFighter()
		: base("Fighter", 22560, 53256)
	{
		traits.Add(typeof(DeathProtectionEffect));
		handlers.Add(typeof(PlayerDeathProtectionHandler));
	}
}
