using System;

/// <summary>
/// Puts gods into the kingdom, whose altars then appear in the dungeons.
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
		throw new NotImplementedException("J14");
	}
}
