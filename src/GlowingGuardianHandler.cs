using System;

/// <summary>
/// Added when the player worships GlowingGuardian; applies that god's boons and piety.
/// </summary>
public class GlowingGuardianHandler : BaseGodHandler
{
	public GlowingGuardianHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonAbsolutionEvent));
		typeList.Add(typeof(BoonCleansingEvent));
		typeList.Add(typeof(BoonProtectionEvent));
		typeList.Add(typeof(BoonHumilityEvent));
		typeList.Add(typeof(BoonEnlightenEvent));
		typeList.Add(typeof(BoonFullRegenEvent));
		typeList.Add(typeof(BoonDeathProtectionEvent));
		typeList.Add(typeof(BoonSanctifyEvent));
	}

	public virtual void ProcessGameEvent(BoonAbsolutionEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonCleansingEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonProtectionEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonHumilityEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonEnlightenEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonFullRegenEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonDeathProtectionEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonSanctifyEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
