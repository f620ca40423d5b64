/*
 * Holds a System.Type rather than a key string, stored as given, and clears storeEvent.
 */
using System;
using Common;

public class CodexAddGodMainEntryEvent : GameEvent
{
	public Type god;
	
	public CodexAddGodMainEntryEvent(Type _god)
	{
		god = _god;
		
		storeEvent = false;
	}
}
