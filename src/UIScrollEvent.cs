/// <summary>
/// Not stored for replay; scrolls the group's contents by the amount.
/// </summary>
public class UIScrollEvent : GameEvent
{
	public ScrollGroup group;
	public float amount;

	public UIScrollEvent(ScrollGroup _group, float _amount)
	{
		group = _group;
		amount = _amount;
		storeEvent = false;
	}
}
