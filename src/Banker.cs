/// <summary>
/// The bank's keeper: speaking to him pays interest on the player's gold.
/// </summary>
public class Banker : EnemyBase
{
	public Banker(int _level)
		: base(_level, "Banker", 8192 | 26, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new BankSubDungeonEvent(this) }));
	}
}
