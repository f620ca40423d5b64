using System;

/// <summary>
/// Ends the run when the player dies: shows the death panel.
/// </summary>
public class PlayerDeathHandler : GameEventHandler
{
	public PlayerDeathHandler()
		: base(2)
	{
		typeList.Add(typeof(PlayerDeathEvent));
	}

	public virtual void ProcessGameEvent(PlayerDeathEvent _event)
	{
		throw new NotImplementedException("J81");
	}
}
