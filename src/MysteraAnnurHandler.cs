using System;

/// <summary>
/// Added when the player worships MysteraAnnur; applies that god's boons and piety.
/// </summary>
public class MysteraAnnurHandler : BaseGodHandler
{
	public MysteraAnnurHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonFaithEvent));
		typeList.Add(typeof(BoonFlamesEvent));
		typeList.Add(typeof(BoonGlyphMagnetEvent));
		typeList.Add(typeof(BoonMagicEvent));
		typeList.Add(typeof(BoonManaLeakEvent));
		typeList.Add(typeof(BoonRefreshmentEvent));
		typeList.Add(typeof(BoonWeakeningEvent));
	}

	public virtual void ProcessGameEvent(BoonFaithEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonFlamesEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonGlyphMagnetEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonMagicEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonManaLeakEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonRefreshmentEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonWeakeningEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
