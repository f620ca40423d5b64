/*
 * Holds a name string, unchecked, and clears storeEvent.
 */
using Common;
using UnityEngine;

public class SetLeaderboardNameEvent : GameEvent
{
	public string name;

	public SetLeaderboardNameEvent(string _name)
	{
		name = _name;
		storeEvent = false;
	}
}
