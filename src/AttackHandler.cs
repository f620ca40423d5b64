using System;

/// <summary>
/// The standard melee attack: resolves an AttackEvent into strikes, retaliation and death.
/// </summary>
public class AttackHandler : GameEventHandler
{
	public AttackHandler()
		: base(1)
	{
		typeList.Add(typeof(AttackEvent));
		simulatedTypeList.Add(typeof(AttackEvent));
	}

	public virtual void ProcessGameEvent(AttackEvent _event)
	{
		throw new NotImplementedException("J38");
	}

	public virtual void ProcessSimulatedGameEvent(AttackEvent _event)
	{
		throw new NotImplementedException("J38");
	}
}
