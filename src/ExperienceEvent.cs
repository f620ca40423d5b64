/// <summary>
/// Stored by default; the player gains experience, from the enemy when one is given.
/// bonusExperience is the part of it that is a bonus.
/// </summary>
public class ExperienceEvent : GameEvent
{
	public PlayerObject player;
	public EnemyBase enemy;
	public int experience;
	public int bonusExperience;

	public ExperienceEvent(PlayerObject _player, EnemyBase _enemy, int _experience)
	{
		player = _player;
		enemy = _enemy;
		experience = _experience;
		bonusExperience = 0;
	}

	public ExperienceEvent(PlayerObject _player, EnemyBase _enemy, int _experience, int _bonusExperience)
	{
		player = _player;
		enemy = _enemy;
		experience = _experience;
		bonusExperience = _bonusExperience;
	}

	public override string ToString()
	{
		return base.ToString() + " Player gains " + experience + " experience";
	}
}
