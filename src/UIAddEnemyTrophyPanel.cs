/// <summary>
/// Not stored for replay; adds the info panel of an enemy's trophy to the panel stack.
/// </summary>
public class UIAddEnemyTrophyPanel : GameEvent
{
	public PickupInteraction item;

	public UIAddEnemyTrophyPanel(PickupInteraction _item)
	{
		item = _item;
		storeEvent = false;
	}
}
