using Common;

/// <summary>
/// The player's death protection was used up.
/// </summary>
public class DeathProtectionRemoveEvent : GameEvent
{
	public DeathProtectionRemoveEvent()
	{
	}
}
