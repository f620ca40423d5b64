/// <summary>
/// The kingdom's dealings with the dungeon shops: the items vetoed from their stock and the veto
/// slots bought at the bank, each kept in the kingdom save and replayed on load; and the trophies
/// sold at the Taxidermist.
/// </summary>
public class SalesHandler : GameEventHandler
{
	public SalesHandler()
		: base(1)
	{
		typeList.Add(typeof(AddVetoSlotEvent));
		typeList.Add(typeof(VetoItemEvent));
		typeList.Add(typeof(VetoClearEvent));
		typeList.Add(typeof(VetoClearConfirmEvent));
		typeList.Add(typeof(SellTrophyEvent));
	}

	/// <summary>
	/// The trophy's price, set for its kind in the kingdom, else its own value.
	/// </summary>
	public static int TrophyPrice(InventoryItem _trophy)
	{
		int price;
		if (KingdomManager.kingdom.MonsterTrophyValues.TryGetValue(_trophy.GetType(), out price))
		{
			return price;
		}
		return _trophy.Value;
	}

	/// <summary>
	/// The trophy leaves the run's loot for its price in gold; the kingdom is saved.
	/// </summary>
	public virtual void ProcessGameEvent(SellTrophyEvent _event)
	{
		if (InfoCarrier.GetInfoCarrier().LootData.loot.Remove(_event.trophy))
		{
			EventManager.AddEvent(new AddKingdomGoldEvent(_event.price));
			EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
			EventManager.AddEvent(new RefreshKingdomPanelsEvent());
		}
	}

	/// <summary>
	/// A new, empty veto slot.
	/// </summary>
	public virtual void ProcessGameEvent(AddVetoSlotEvent _event)
	{
		KingdomManager.kingdom.VetoItems.Add(null);
		Keep(_event);
	}

	/// <summary>
	/// The item type goes into the veto slot, which is added when the kingdom has fewer.
	/// </summary>
	public virtual void ProcessGameEvent(VetoItemEvent _event)
	{
		while (KingdomManager.kingdom.VetoItems.Count <= _event.vetoIndex)
		{
			KingdomManager.kingdom.VetoItems.Add(null);
		}
		KingdomManager.kingdom.VetoItems[_event.vetoIndex] = _event.newItemType.Type;
		Keep(_event);
	}

	public virtual void ProcessGameEvent(VetoClearEvent _event)
	{
		if (_event.vetoIndex < KingdomManager.kingdom.VetoItems.Count)
		{
			KingdomManager.kingdom.VetoItems[_event.vetoIndex] = null;
			Keep(_event);
		}
	}

	/// <summary>
	/// Asks before clearing the veto slot.
	/// </summary>
	public virtual void ProcessGameEvent(VetoClearConfirmEvent _event)
	{
		EventManager.AddEvent(new ConfirmChoiceEvent(TextManager.getTextManager().GetText("Veto_ClearConfirm"), typeof(VetoClearEvent), new object[] { _event.vetoIndex }));
	}

	private void Keep(GameEvent _event)
	{
		KingdomManager.AddSaveEvent(_event);
		if (!InfoCarrier.GetInfoCarrier().IsLoading)
		{
			EventManager.AddEventAtEndOfQueue(new SaveKingdomEvent(InfoCarrier.GetInfoCarrier().ProfileName, _event.GetType()));
			KingdomManager.interfaceManager.RefreshPanels();
		}
	}
}
