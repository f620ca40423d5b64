using System;

/// <summary>
/// Added when the player worships Binlor; applies that god's boons and piety.
/// </summary>
public class BinlorHandler : BaseGodHandler
{
	public BinlorHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonStoneSoupEvent));
		typeList.Add(typeof(BoonStoneSkinEvent));
		typeList.Add(typeof(BoonStoneFormEvent));
		typeList.Add(typeof(BoonStoneFistEvent));
		typeList.Add(typeof(BoonStoneHeartEvent));
	}

	public virtual void ProcessGameEvent(BoonStoneSoupEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonStoneSkinEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonStoneFormEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonStoneFistEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonStoneHeartEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
