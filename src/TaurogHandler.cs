using System;

/// <summary>
/// Added when the player worships Taurog; applies that god's boons and piety.
/// </summary>
public class TaurogHandler : BaseGodHandler
{
	public TaurogHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonTaurogBladeEvent));
		typeList.Add(typeof(BoonTaurogArmourEvent));
		typeList.Add(typeof(BoonTaurogShieldEvent));
		typeList.Add(typeof(BoonTaurogHelmetEvent));
		typeList.Add(typeof(BoonTaurogBootsEvent));
		typeList.Add(typeof(BoonRageEvent));
		typeList.Add(typeof(BoonPenetrationEvent));
		typeList.Add(typeof(BoonMageshieldEvent));
		typeList.Add(typeof(BoonCommandEvent));
		typeList.Add(typeof(BoonFuryEvent));
	}

	public virtual void ProcessGameEvent(BoonTaurogBladeEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonTaurogArmourEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonTaurogShieldEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonTaurogHelmetEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonTaurogBootsEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonRageEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonPenetrationEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonMageshieldEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonCommandEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonFuryEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
