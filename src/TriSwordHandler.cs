/// <summary>
/// Added by the TriSwordItem: +3 base damage that wears off one point with each strike and comes
/// back in full on level up.
/// </summary>
public class TriSwordHandler : GameEventHandler
{
	public const int MaxBonus = 3;

	protected int bonus;

	public TriSwordHandler()
		: base(5)
	{
		typeList.Add(typeof(PlayerDealMeleeDamageEvent));
		typeList.Add(typeof(LevelUpEvent));
	}

	/// <summary>
	/// The part of the bonus still in the player's base damage.
	/// </summary>
	public int TriSwordDamageBonus
	{
		get { return bonus; }
	}

	public override void PreAdditionHook()
	{
		bonus = MaxBonus;
		GameManager.player.BaseDamage += bonus;
		base.PreAdditionHook();
	}

	public override void PostRemovalHook()
	{
		GameManager.player.BaseDamage -= bonus;
		bonus = 0;
		base.PostRemovalHook();
	}

	public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
	{
		if (bonus > 0)
		{
			bonus--;
			_event.player.BaseDamage--;
		}
	}

	public virtual void ProcessGameEvent(LevelUpEvent _event)
	{
		_event.player.BaseDamage += MaxBonus - bonus;
		bonus = MaxBonus;
	}
}
