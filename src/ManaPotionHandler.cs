/// <summary>
/// Drinking mana potions: each restores 10 mana, none while mana burn holds. PlayerManaEvent
/// gives its mana.
/// </summary>
public class ManaPotionHandler : GameEventHandler
{
	public ManaPotionHandler()
		: base(1)
	{
		typeList.Add(typeof(QuaffManaPotionEvent));
		typeList.Add(typeof(PlayerManaEvent));
	}

	public virtual void ProcessGameEvent(PlayerManaEvent _event)
	{
		_event.player.AddMana(_event.mana);
	}

	public virtual void ProcessGameEvent(QuaffManaPotionEvent _event)
	{
		if (!_event.player.Effects.CheckEffect(typeof(ManaBurnEffect)))
		{
			_event.player.AddMana(10 * _event.count);
		}
	}

	/// <summary>
	/// A hook for subclasses: the standard potion predicts nothing.
	/// </summary>
	public virtual void ProcessSimulatedGameEvent(QuaffManaPotionEvent _event)
	{
	}
}
