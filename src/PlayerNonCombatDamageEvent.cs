using Common;

/// <summary>
/// Damage the player takes outside combat.
/// </summary>
public class PlayerNonCombatDamageEvent : GameEvent
{
	public PlayerObject player;
	public int damage;
	public bool magical;

	public PlayerNonCombatDamageEvent(PlayerObject _player, int _damage, bool _magical)
	{
		player = _player;
		damage = _damage;
		magical = _magical;
	}
}
