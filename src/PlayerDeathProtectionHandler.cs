/// <summary>
/// Added by the death protection glyph, the Fighter's trait and the gods: the next death is turned back, leaving the player at 1
/// health, and the protection is used up.
/// </summary>
public class PlayerDeathProtectionHandler : GameEventHandler
{
	public PlayerDeathProtectionHandler()
		: base(1)
	{
		typeList.Add(typeof(PlayerDeathEvent));
	}

	/// <summary>
	/// A second protection is not taken.
	/// </summary>
	public override void PreAdditionHook()
	{
		GameEventHandler sameHandler = EventManager.GetHandlerByType(typeof(PlayerDeathProtectionHandler));
		if (sameHandler != null && sameHandler != this)
		{
			EventManager.RemoveHandler(this);
		}
		else if (!GameManager.player.Effects.CheckEffect(typeof(DeathProtectionEffect)))
		{
			GameManager.player.Effects.AddEffect(typeof(DeathProtectionEffect));
		}
		base.PreAdditionHook();
	}

	public virtual void ProcessGameEvent(PlayerDeathEvent _event)
	{
		_event.ignore = true;
		_event.player.Health = 1;
		_event.player.Effects.RemoveEffect(typeof(DeathProtectionEffect));
		EventManager.RemoveHandler(this);
		EventManager.AddEvent(new DeathProtectionRemoveEvent());
	}
}
