/// <summary>
/// While present, Tikki Tooki takes piety for every damaging hit, not only the second one from
/// the same enemy. It lasts until the player levels up.
/// </summary>
public class TikkiProtectionHandler : GameEventHandler
{
	public TikkiProtectionHandler()
		: base(99)
	{
		typeList.Add(typeof(LevelUpEvent));
	}

	public virtual void ProcessGameEvent(LevelUpEvent _event)
	{
		EventManager.RemoveHandler(this);
	}
}
