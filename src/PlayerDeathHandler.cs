/// <summary>
/// Ends the run when the player dies: shows the death panel in the panel stack.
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
	}
}
