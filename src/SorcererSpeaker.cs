/// <summary>
/// The sorcerer of his sub-dungeon: speaking to him offers a fireball glyph for gold.
/// </summary>
public class SorcererSpeaker : EnemyBase
{
	public SorcererSpeaker(int _level)
		: base(_level, "SorcererSpeaker", 8192 | 30, 1.0f, 1.0f)
	{
	}

	protected override void AddTraits()
	{
		effects.AddEffectInstance(typeof(PacifistEffect), new PacifistEffect(effects, new GameEvent[] { new SorcererSubDungeonEvent(this) }));
	}
}
