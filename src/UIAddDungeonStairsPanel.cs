/// <summary>
/// Not stored for replay; adds the stairs' panel to the panel stack (ClickHandler also takes the stairs).
/// </summary>
public class UIAddDungeonStairsPanel : GameEvent
{
	public DungeonStairsInteraction stairs;

	public UIAddDungeonStairsPanel(DungeonStairsInteraction _stairs)
	{
		stairs = _stairs;
		storeEvent = false;
	}
}
