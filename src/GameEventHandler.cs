/*
 * Base class for all event handlers. It holds a priority and the lists of real and simulated event
 * types the handler subscribes to, and offers empty virtual hooks for processing, simulating,
 * undoing, adding and removing. Subclasses fill typeList in their constructors and add
 * ProcessGameEvent overloads for those types.
 */
using System.Collections.Generic;
using System;

// Handles logic for seeing certain events and then messing with the unit's behavior
public class GameEventHandler : IComparable<GameEventHandler> {
	
	protected int priority;
	protected List<Type> typeList;
	protected List<Type> simulatedTypeList;
	
	public GameEventHandler()
	{
		priority = 0;
		typeList = new List<Type>();
		simulatedTypeList = new List<Type>();
	}
	
	public GameEventHandler(int _priority)
	{
		priority = _priority;
		typeList = new List<Type>();
		simulatedTypeList = new List<Type>();
	}
	
	public int Priority
	{
		get { return priority; }
	}
	
	public virtual void ProcessGameEvent(GameEvent _event)
	{
	}

	public virtual void ProcessSimulatedGameEvent(GameEvent _event)
	{
	}
	
	public virtual void UndoGameEvent(GameEvent _event)
	{
	}
	
	public virtual void PreAdditionHook()
	{
	}
	
	public virtual void PostRemovalHook()
	{
	}
	
	public virtual List<Type> GetEventTypes()
	{
		return typeList;
	}

	public virtual List<Type> GetSimulatedEventTypes()
	{
		return simulatedTypeList;
	}
	
	/// <summary>
	/// Sorts in ascending order of priority; for example, a handler with priority 1 sorts before
	/// one with 99.
	/// </summary>
	public int CompareTo(GameEventHandler other)
	{
		return priority - other.priority;
	}
}
