using System;

/// <summary>
/// Added when the player worships Pactmaker; applies that god's boons and piety.
/// </summary>
public class PactmakerHandler : BaseGodHandler
{
	public PactmakerHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonAlchemistPactEvent));
		typeList.Add(typeof(BoonBodyPactEvent));
		typeList.Add(typeof(BoonMindPactEvent));
		typeList.Add(typeof(BoonScholarPactEvent));
		typeList.Add(typeof(BoonSpiritPactEvent));
		typeList.Add(typeof(BoonWarriorPactEvent));
		typeList.Add(typeof(BoonConsensusEvent));
		typeList.Add(typeof(BoonExperienceEvent));
		typeList.Add(typeof(BoonHealthEvent));
		typeList.Add(typeof(BoonManaEvent));
	}

	public virtual void ProcessGameEvent(BoonAlchemistPactEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonBodyPactEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonMindPactEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonScholarPactEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonSpiritPactEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonWarriorPactEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonConsensusEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonExperienceEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonHealthEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonManaEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
