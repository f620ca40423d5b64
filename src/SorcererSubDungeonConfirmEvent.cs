/// <summary>
/// Event carrying the given enemy, assigned as-is without any null check.
/// </summary>
public class SorcererSubDungeonConfirmEvent : GameEvent
{
	public EnemyBase actor;

	public SorcererSubDungeonConfirmEvent(EnemyBase _actor)
	{
		this.actor = _actor;
	}
}
