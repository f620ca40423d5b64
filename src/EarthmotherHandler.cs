using System;

/// <summary>
/// Added when the player worships Earthmother; applies that god's boons and piety.
/// </summary>
public class EarthmotherHandler : BaseGodHandler
{
	public EarthmotherHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonPlantationEvent));
		typeList.Add(typeof(BoonGreenbloodEvent));
		typeList.Add(typeof(BoonEntangleEvent));
		typeList.Add(typeof(BoonClearanceEvent));
		typeList.Add(typeof(BoonVineFormEvent));
		typeList.Add(typeof(BoonEarthPowerEvent));
	}

	public virtual void ProcessGameEvent(BoonPlantationEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonGreenbloodEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonEntangleEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonClearanceEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonVineFormEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonEarthPowerEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
