/// <summary>
/// Drinking mana potions: each restores 10 mana, less while mana burn holds.
/// </summary>
public class ManaPotionHandler : GameEventHandler
{
	public ManaPotionHandler()
		: base(1)
	{
		typeList.Add(typeof(QuaffManaPotionEvent));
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
