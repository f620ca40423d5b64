/// <summary>
/// Not stored for replay; adds the panel of the exit left by the boss to the panel stack.
/// </summary>
public class UIAddDungeonBossExitPanel : GameEvent
{
	public DungeonExitInteraction exit;

	public UIAddDungeonBossExitPanel(DungeonExitInteraction _exit)
	{
		exit = _exit;
		storeEvent = false;
	}
}
