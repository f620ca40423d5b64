/// <summary>
/// Holds the player and a damage value. Setting storeEvent to true repeats the base default.
/// ToString appends the damage, for example " (Damage: 7)".
/// </summary>
public class RecordPlayerTakeDamageEvent : GameEvent
{
	public PlayerObject player;
	public int damage;

	public RecordPlayerTakeDamageEvent(PlayerObject _player, int _damage)
	{
		player = _player;
		damage = _damage;
		storeEvent = true;
	}

	public override string ToString()
	{
		return base.ToString() + " (Damage: " + damage + ")";
	}
}
