/// <summary>
/// The transmuter who speaks in the silver wizard quest.
/// </summary>
public class SilverTransmuter : EnemyBase
{
	public SilverTransmuter(int _level)
		: base(_level, "SilverTransmuter", 8192 | 35, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new TransmuterSilverSpeakEvent(this) }));
	}
}
