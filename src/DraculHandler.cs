using System;

/// <summary>
/// Added when the player worships Dracul; applies that god's boons and piety.
/// </summary>
public class DraculHandler : BaseGodHandler
{
	public DraculHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonBloodCurseEvent));
		typeList.Add(typeof(BoonBloodTitheEvent));
		typeList.Add(typeof(BoonBloodHungerEvent));
		typeList.Add(typeof(BoonBloodShieldEvent));
		typeList.Add(typeof(BoonBloodSwellEvent));
	}

	public virtual void ProcessGameEvent(BoonBloodCurseEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonBloodTitheEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonBloodHungerEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonBloodShieldEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonBloodSwellEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
