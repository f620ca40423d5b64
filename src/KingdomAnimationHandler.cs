using System;

/// <summary>
/// Plays the kingdom's animations: buildings going up and coming down.
/// </summary>
public class KingdomAnimationHandler : GameEventHandler
{
	public KingdomAnimationHandler()
		: base(1)
	{
		typeList.Add(typeof(AnimBuildingBuildEvent));
		typeList.Add(typeof(AnimBuildingDestroyEvent));
	}

	public virtual void ProcessGameEvent(AnimBuildingBuildEvent _event)
	{
		throw new NotImplementedException("J17");
	}

	public virtual void ProcessGameEvent(AnimBuildingDestroyEvent _event)
	{
		throw new NotImplementedException("J17");
	}
}
