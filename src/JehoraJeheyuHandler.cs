using System;

/// <summary>
/// Added when the player worships JehoraJeheyu; applies that god's boons and piety.
/// </summary>
public class JehoraJeheyuHandler : BaseGodHandler
{
	public JehoraJeheyuHandler(GodBase _god)
		: base(_god)
	{
		typeList.Add(typeof(BoonBolsteringEvent));
		typeList.Add(typeof(BoonChaosEvent));
		typeList.Add(typeof(BoonHealthBoostEvent));
		typeList.Add(typeof(BoonLastChanceEvent));
		typeList.Add(typeof(BoonMadnessEvent));
		typeList.Add(typeof(BoonManaBoostEvent));
		typeList.Add(typeof(BoonPetitionEvent));
		typeList.Add(typeof(BoonPolymorphEvent));
		typeList.Add(typeof(BoonRetaliationEvent));
	}

	public virtual void ProcessGameEvent(BoonBolsteringEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonChaosEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonHealthBoostEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonLastChanceEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonMadnessEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonManaBoostEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonPetitionEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonPolymorphEvent _event)
	{
		throw new NotImplementedException("J59");
	}

	public virtual void ProcessGameEvent(BoonRetaliationEvent _event)
	{
		throw new NotImplementedException("J59");
	}
}
