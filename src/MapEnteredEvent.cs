/*
 * A data-free event that sets storeEvent to false in its constructor.
 */
using Common;
using UnityEngine;

public class MapEnteredEvent : GameEvent
{
	public MapEnteredEvent()
	{
		storeEvent = false;
	}
}
