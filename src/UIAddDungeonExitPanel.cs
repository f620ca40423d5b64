/// <summary>
/// Not stored for replay; adds the dungeon exit's panel to the panel stack.
/// </summary>
public class UIAddDungeonExitPanel : GameEvent
{
	public DungeonExitInteraction exit;

	public UIAddDungeonExitPanel(DungeonExitInteraction _exit)
	{
		exit = _exit;
		storeEvent = false;
	}
}
