using System;

/// <summary>
/// Puts gods into the kingdom (the carrier's god list), whose altars then appear in the dungeons.
/// </summary>
public class GodHandler : GameEventHandler
{
	public GodHandler()
		: base(1)
	{
		typeList.Add(typeof(AddGodToKingdomEvent));
	}

	public virtual void ProcessGameEvent(AddGodToKingdomEvent _event)
	{
		if (!InfoCarrier.GetInfoCarrier().GodTypes.Contains(_event.godType))
		{
			InfoCarrier.GetInfoCarrier().GodTypes.Add(_event.godType);
		}
	}
}
