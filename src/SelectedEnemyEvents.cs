/*
 * Events for enemy selection and the enemy panel: firing an item at an enemy, showing, hiding or
 * toggling the enemy drawer, locking the panel, selecting an enemy, and setting panel actions and
 * quick use. Every one sets storeEvent to false except ToggleEnemyDrawerEvent, whose constructor
 * is empty.
 */
using UnityEngine;

public class FireItemAtEnemyEvent : GameEvent
{
    public EnemyBase enemy;
    public InventoryItem item;

    /// <summary>
    /// The parameter order is item then enemy, the reverse of the field order.
    /// </summary>
    public FireItemAtEnemyEvent(InventoryItem _item, EnemyBase _enemy)
    {
        enemy = _enemy;
        item = _item;
        storeEvent = false;
    }
}

public class HideEnemyDrawerEvent : GameEvent
{
    public bool hide;

    public HideEnemyDrawerEvent(bool _hide)
    {
        hide = _hide;
        storeEvent = false;
    }
}

public class LockEnemySelectedPanelEvent : GameEvent
{
    public LockEnemySelectedPanelEvent()
    {
        storeEvent = false;
    }
}

public class SelectEnemyWithoutPosEvent : GameEvent
{
    public EnemyBase enemy;

    public SelectEnemyWithoutPosEvent(EnemyBase _enemy)
    {
        enemy = _enemy;
        storeEvent = false;
    }
}

public class SetEnemyDrawerEvent : GameEvent
{
    public bool showing;

    public SetEnemyDrawerEvent(bool _showing)
    {
        showing = _showing;
        storeEvent = false;
    }
}

public class SetEnemyPanelActionEvent : GameEvent
{
    public EnemyPanelInteractionType interactionType;
    public InventoryItem item;

    public SetEnemyPanelActionEvent( EnemyPanelInteractionType _interactionType, InventoryItem _item)
    {
        interactionType = _interactionType;
        item = _item;
        storeEvent = false;
    }
    /// <summary>
    /// This overload is for actions that take no item; it sets item to null, so item may be null on
    /// any instance.
    /// </summary>
    public SetEnemyPanelActionEvent(EnemyPanelInteractionType _interactionType)
    {
        interactionType = _interactionType;
        item = null;
        storeEvent = false;
    }
}

public class SetEnemyQuickUseEvent : GameEvent
{
    /// <summary>
    /// Wraps a SetEnemyPanelActionEvent instead of copying its type and item, so both events share
    /// that one instance.
    /// </summary>
    public SetEnemyPanelActionEvent addedEvent;

    public SetEnemyQuickUseEvent(SetEnemyPanelActionEvent _addedEvent)
    {
        addedEvent = _addedEvent;
        storeEvent = false;
    }
}

public class ToggleDeselectOnMoveEvent : GameEvent
{
    public DeselectOnMoveEnum deselectOnMove;

    public ToggleDeselectOnMoveEvent(DeselectOnMoveEnum _deselectOnMove)
    {
        deselectOnMove = _deselectOnMove;
        storeEvent = false;
    }
}

public class ToggleEnemyDrawerEvent : GameEvent
{

    public ToggleEnemyDrawerEvent()
    {

    }
}

public class ToggleQuickUseVisibleEvent : GameEvent
{
    public ToggleQuickUseVisibleEvent()
    {
        storeEvent = false;
    }
}
