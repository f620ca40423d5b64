/// <summary>
/// Credits a converted item after the handlers that add to its amount: the item leaves the
/// inventory and the amount fills the player's conversion bar; a full bar gives its bonus and
/// fills again from what was left over.
/// </summary>
public class ConversionHandler : GameEventHandler
{
	public const int conversionMax = 100;

	public ConversionHandler()
		: base(20)
	{
		typeList.Add(typeof(PlayerConvertItemEvent));
	}

	public virtual void ProcessGameEvent(PlayerConvertItemEvent _event)
	{
		PlayerObject player = _event.player;
		player.Inventory.RemoveItem(_event.item);
		player.ConversionPoints += _event.conversionAmount;
		if (player.ConversionPoints >= conversionMax)
		{
			player.ConversionPoints -= conversionMax;
			EventManager.AddEvent(new PlayerConvertBonusEvent());
			EventManager.AddEvent(new AudioConvertFullEvent(0f));
		}
		else
		{
			EventManager.AddEvent(new AudioConvertItemEvent(0f));
		}
		EventManager.AddEvent(new UIRefreshTabPanelsEvent());
	}
}
