using UnityEngine;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

/// <summary>
/// Queues game events and hands each one, in the frame it is processed, to every handler that
/// lists its type, lowest priority first. Each scene root adds one; the calls are static.
/// </summary>
public class EventManager : MonoBehaviour
{
	// events waiting to be dispatched, in order
	private static LinkedList<GameEvent> eventQueue = new LinkedList<GameEvent>();
	// events put behind everything else, including events raised while the queue drains
	private static List<GameEvent> endOfQueue = new List<GameEvent>();
	// the event being dispatched; it still counts as unprocessed until every handler has seen it
	private static GameEvent currentEvent;
	// the last event raised while the current one is dispatched; the next one raised goes after it
	private static LinkedListNode<GameEvent> lastRaised;

	private static List<GameEventHandler> handlers = new List<GameEventHandler>();
	private static Dictionary<Type, List<GameEventHandler>> handlersByType = new Dictionary<Type, List<GameEventHandler>>();
	private static Dictionary<Type, List<GameEventHandler>> simulatedHandlersByType = new Dictionary<Type, List<GameEventHandler>>();
	// a handler removed from inside its own PreAdditionHook is not added
	private static GameEventHandler handlerBeingAdded;
	private static bool additionCancelled;

	private static Dictionary<KeyValuePair<Type, Type>, MethodInfo> processMethods = new Dictionary<KeyValuePair<Type, Type>, MethodInfo>();
	private static Dictionary<KeyValuePair<Type, Type>, MethodInfo> simulatedMethods = new Dictionary<KeyValuePair<Type, Type>, MethodInfo>();

	/// <summary>
	/// A new scene's EventManager starts with no events and no handlers.
	/// </summary>
	private void Awake()
	{
		eventQueue.Clear();
		endOfQueue.Clear();
		currentEvent = null;
		lastRaised = null;
		handlers.Clear();
		handlersByType.Clear();
		simulatedHandlersByType.Clear();
		handlerBeingAdded = null;
		additionCancelled = false;
	}

	/// <summary>
	/// Dispatches everything queued, including what handlers add while it runs.
	/// </summary>
	private void Update()
	{
		while (eventQueue.Count > 0 || endOfQueue.Count > 0)
		{
			if (eventQueue.Count == 0)
			{
				foreach (GameEvent ev in endOfQueue)
				{
					eventQueue.AddLast(ev);
				}
				endOfQueue.Clear();
			}

			currentEvent = eventQueue.First.Value;
			eventQueue.RemoveFirst();
			lastRaised = null;
			try
			{
				if (!currentEvent.ignore)
				{
					Dispatch(currentEvent);
				}
			}
			finally
			{
				currentEvent = null;
			}
		}
	}

	#region events

	/// <summary>
	/// An event raised while another is dispatched runs right after it, before the events queued
	/// earlier, in the order raised.
	/// </summary>
	public static void AddEvent(GameEvent _event)
	{
		if (currentEvent == null)
		{
			eventQueue.AddLast(_event);
		}
		else
		{
			lastRaised = lastRaised == null ? eventQueue.AddFirst(_event) : eventQueue.AddAfter(lastRaised, _event);
		}
	}

	/// <summary>
	/// Queued behind every event already waiting and every event raised before the queue empties.
	/// </summary>
	public static void AddEventAtEndOfQueue(GameEvent _event)
	{
		endOfQueue.Add(_event);
	}

	/// <summary>
	/// Runs the event at once through the handlers that list its type as simulated, without
	/// queuing or storing it.
	/// </summary>
	public static void AddSimulatedEvent(GameEvent _event)
	{
		_event.simulated = true;
		List<GameEventHandler> list;
		if (!simulatedHandlersByType.TryGetValue(_event.GetType(), out list))
		{
			return;
		}
		foreach (GameEventHandler handler in list.ToArray())
		{
			if (!handlers.Contains(handler))
			{
				continue;
			}
			MethodInfo method = FindMethod(simulatedMethods, "ProcessSimulatedGameEvent", handler.GetType(), _event.GetType());
			Invoke(method, handler, _event);
		}
	}

	/// <summary>
	/// Events of type T still waiting, the one being dispatched included.
	/// </summary>
	public static List<GameEvent> GetUnProcessessedEventsByType<T>()
	{
		List<GameEvent> found = new List<GameEvent>();
		if (currentEvent is T)
		{
			found.Add(currentEvent);
		}
		foreach (GameEvent ev in eventQueue)
		{
			if (ev is T)
			{
				found.Add(ev);
			}
		}
		foreach (GameEvent ev in endOfQueue)
		{
			if (ev is T)
			{
				found.Add(ev);
			}
		}
		return found;
	}

	private static void Dispatch(GameEvent _event)
	{
		List<GameEventHandler> list;
		if (!handlersByType.TryGetValue(_event.GetType(), out list))
		{
			return;
		}
		foreach (GameEventHandler handler in list.ToArray())
		{
			// an earlier handler may call the event off
			if (_event.ignore)
			{
				break;
			}
			// removed by an earlier handler for this event
			if (!handlers.Contains(handler))
			{
				continue;
			}
			MethodInfo method = FindMethod(processMethods, "ProcessGameEvent", handler.GetType(), _event.GetType());
			try
			{
				Invoke(method, handler, _event);
			}
			catch (Exception e)
			{
				// as the engine does with a failing Update: logged, and the frame goes on
				Debug.LogException(e);
			}
		}
	}

	/// <summary>
	/// The public overload for the event's own type, or the nearest one for a base type of it.
	/// </summary>
	private static MethodInfo FindMethod(Dictionary<KeyValuePair<Type, Type>, MethodInfo> _cache, string _name, Type _handlerType, Type _eventType)
	{
		KeyValuePair<Type, Type> key = new KeyValuePair<Type, Type>(_handlerType, _eventType);
		MethodInfo method;
		if (_cache.TryGetValue(key, out method))
		{
			return method;
		}
		for (Type t = _eventType; method == null && t != null && typeof(GameEvent).IsAssignableFrom(t); t = t.BaseType)
		{
			for (Type h = _handlerType; method == null && h != null; h = h.BaseType)
			{
				method = h.GetMethod(_name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new Type[] { t }, null);
			}
		}
		_cache[key] = method;
		return method;
	}

	private static void Invoke(MethodInfo _method, GameEventHandler _handler, GameEvent _event)
	{
		try
		{
			_method.Invoke(_handler, new object[] { _event });
		}
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
		}
	}

	#endregion

	#region handlers

	/// <summary>
	/// PreAdditionHook runs first; a handler that removes itself there is not added.
	/// </summary>
	public static void AddHandler(GameEventHandler _handler)
	{
		if (_handler == null || handlers.Contains(_handler))
		{
			return;
		}
		GameEventHandler outerHandler = handlerBeingAdded;
		bool outerCancelled = additionCancelled;
		handlerBeingAdded = _handler;
		additionCancelled = false;
		try
		{
			_handler.PreAdditionHook();
		}
		finally
		{
			bool cancelled = additionCancelled;
			handlerBeingAdded = outerHandler;
			additionCancelled = outerCancelled;
			if (!cancelled)
			{
				Insert(handlers, _handler);
				foreach (Type type in _handler.GetEventTypes())
				{
					Insert(ListFor(handlersByType, type), _handler);
				}
				foreach (Type type in _handler.GetSimulatedEventTypes())
				{
					Insert(ListFor(simulatedHandlersByType, type), _handler);
				}
			}
		}
	}

	public static void RemoveHandler(GameEventHandler _handler)
	{
		if (_handler == null)
		{
			return;
		}
		if (_handler == handlerBeingAdded)
		{
			additionCancelled = true;
		}
		if (!handlers.Remove(_handler))
		{
			return;
		}
		foreach (List<GameEventHandler> list in handlersByType.Values)
		{
			list.Remove(_handler);
		}
		foreach (List<GameEventHandler> list in simulatedHandlersByType.Values)
		{
			list.Remove(_handler);
		}
		_handler.PostRemovalHook();
	}

	/// <summary>
	/// A handler of exactly this type, else one derived from it; null when there is none.
	/// </summary>
	public static GameEventHandler GetHandlerByType(Type _type)
	{
		if (_type == null)
		{
			return null;
		}
		foreach (GameEventHandler handler in handlers)
		{
			if (handler.GetType() == _type)
			{
				return handler;
			}
		}
		foreach (GameEventHandler handler in handlers)
		{
			if (_type.IsInstanceOfType(handler))
			{
				return handler;
			}
		}
		return null;
	}

	public static T GetHandlerByType<T>() where T : GameEventHandler
	{
		return (T)GetHandlerByType(typeof(T));
	}

	public static bool HandlerExists<T>() where T : GameEventHandler
	{
		return GetHandlerByType(typeof(T)) != null;
	}

	private static List<GameEventHandler> ListFor(Dictionary<Type, List<GameEventHandler>> _map, Type _type)
	{
		List<GameEventHandler> list;
		if (!_map.TryGetValue(_type, out list))
		{
			list = new List<GameEventHandler>();
			_map[_type] = list;
		}
		return list;
	}

	/// <summary>
	/// Keeps the list sorted by priority; equal priorities stay in the order they were added.
	/// </summary>
	private static void Insert(List<GameEventHandler> _list, GameEventHandler _handler)
	{
		if (_list.Contains(_handler))
		{
			return;
		}
		int index = _list.Count;
		while (index > 0 && _list[index - 1].CompareTo(_handler) > 0)
		{
			index--;
		}
		_list.Insert(index, _handler);
	}

	#endregion
}
