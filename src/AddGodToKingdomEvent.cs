using System;

/// <summary>
/// Not stored for replay; adds the god of this type to the kingdom.
/// </summary>
public class AddGodToKingdomEvent : GameEvent
{
	public Type godType;

	public AddGodToKingdomEvent(Type _godType)
	{
		godType = _godType;
		storeEvent = false;
	}
}
