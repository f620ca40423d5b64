/*
 * Asks PreparationHandler to show an item's detail beside a preps panel, optionally with an action
 * button; the event is not stored.
 */
using System;
using Common;

/// <summary>
/// Shows the detail of a preparation item, with an optional action button.
/// </summary>
public class PrepItemDetailShowEvent : GameEvent
{
	/// <summary>
	/// Must be an InventoryItem with a parameterless constructor, since the handler builds one
	/// through Activator.
	/// </summary>
	public Type itemType;
	public string actionName;
	public Type actionEventType;
	public object[] actionEventArgs;
	public BuildingPanel_Preps parentPanel;

	/// <summary>
	/// Leaves actionName null, so the handler draws no action button and a shorter paper.
	/// </summary>
	public PrepItemDetailShowEvent(Type _itemType, BuildingPanel_Preps _parentPanel)
	{
		itemType = _itemType;
		parentPanel = _parentPanel;
		storeEvent = false;
	}

	public PrepItemDetailShowEvent(Type _itemType, string _actionName, Type _actionEventType, object[] _actionEventArgs, BuildingPanel_Preps _parentPanel)
	{
		itemType = _itemType;
		actionName = _actionName;
		actionEventType = _actionEventType;
		actionEventArgs = _actionEventArgs;
		parentPanel = _parentPanel;
		storeEvent = false;
	}
}
