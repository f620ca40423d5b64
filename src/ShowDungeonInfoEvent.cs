using Common;

/// <summary>
/// Shows the info of a dungeon.
/// </summary>
public class ShowDungeonInfoEvent : GameEvent
{
	public DungeonBuildingBase dungeon;
	public bool showActions;
	public bool fromCurrentPanel;

	public ShowDungeonInfoEvent(DungeonBuildingBase _dungeon, bool _showActions, bool _fromCurrentPanel)
	{
		dungeon = _dungeon;
		showActions = _showActions;
		fromCurrentPanel = _fromCurrentPanel;
		storeEvent = false;
	}
}
