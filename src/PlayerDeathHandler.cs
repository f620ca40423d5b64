/// <summary>
/// Ends the run when the player dies: shows the death panel in the panel stack, and the dungeon
/// click handler goes so the dead hero moves and attacks no more, and thinks no more in its bubble.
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
		GameManager.interfaceManager.PanelStack.AddPanel(DeathPanel.CreateNew(), true);
		EventManager.AddEvent(new ThoughtBubbleRemoveEvent());
		if (EventManager.GetHandlerByType(typeof(ClickHandler)) != null)
		{
			EventManager.RemoveHandler(EventManager.GetHandlerByType(typeof(ClickHandler)));
		}
	}
}
