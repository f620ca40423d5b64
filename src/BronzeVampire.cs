/// <summary>
/// The bronze vampire the paladin speaks to in the wizard quests.
/// </summary>
public class BronzeVampire : EnemyBase
{
	public BronzeVampire(int _level)
		: base(_level, "BronzeVampire", 8192 | 34, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new PaladinBronzeSpeakEvent(this) }));
	}
}
