/*
 * Event classes derived from GameEvent, each carrying the player or enemy involved, which its
 * constructor stores in a public field. Four override ToString to append a fixed phrase to the
 * base text; the regen and silver-speak events keep the base text unchanged.
 */
using UnityEngine;

public class PlayerWizardRegenEvent : GameEvent
{
    /// <summary>
    /// Public, so handlers read the regenerating player straight from the event.
    /// </summary>
    public PlayerObject player;
    public PlayerWizardRegenEvent ( PlayerObject _player )
    {
        player = _player;
    }
}

public class FindTinkerEvent : GameEvent
{
    public EnemyBase actor;
    public FindTinkerEvent ( EnemyBase _actor )
    {
        actor = _actor;
    }

    public override string ToString()
    {
        // The phrase has no leading space, so it joins directly onto whatever base.ToString
        // returns.
        return base.ToString() + "found the tinker ";
    }
}
public class FindTransmuterEvent : GameEvent
{
    public EnemyBase actor;
	public FindTransmuterEvent(EnemyBase _actor)
	{
		actor = _actor;
	}

    public override string ToString()
	{
		return base.ToString() + "found the transmuter ";
	}
}
public class GoblinForemanEvent : GameEvent
{
    public EnemyBase actor;
    public GoblinForemanEvent ( EnemyBase _actor )
    {
        actor = _actor;
    }

    public override string ToString()
    {
        return base.ToString() + "spoke to foreman ";
    }
}
public class PaladinBronzeSpeakEvent : GameEvent
{
    public EnemyBase actor;
    public PaladinBronzeSpeakEvent ( EnemyBase _actor )
    {
        actor = _actor;
    }

    public override string ToString()
    {
        return base.ToString() + "spoke to bronze vampire ";
    }
}
public class TransmuterSilverSpeakEvent : GameEvent
{
    public EnemyBase actor;
    /// <summary>
    /// Without a ToString override, this event prints only the base text.
    /// </summary>
    public TransmuterSilverSpeakEvent ( EnemyBase _actor )
    {
        actor = _actor;
    }
}
