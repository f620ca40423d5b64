/// <summary>
/// Captures a knock-back. enemyGridPos is copied from the enemy's position at construction, so
/// build the event before the enemy moves; a null enemy throws. playerGridPos takes the passed
/// position, and didDamage starts false in both constructors. The four-argument constructor equals
/// the five-argument one with glyphKnock false. For an enemy at (2,3) and a passed position of
/// (2,4), enemyGridPos is (2,3) and playerGridPos is (2,4). storeEvent keeps its default of true.
/// </summary>
public class EnemyKnockBackEvent : GameEvent
{
	public EnemyBase enemy;
	public GridPos playerGridPos;
	public GridPos enemyGridPos;

	public int knockDamage;
	public bool didDamage;

    public AttackInfoObject attackInfo;

    public bool glyphKnock;

    public EnemyKnockBackEvent(EnemyBase _enemy, GridPos _gridPos, int _knockDamage, AttackInfoObject _attackInfo)
	{
        enemyGridPos = new GridPos(_enemy.GridPosX, _enemy.GridPosY);
		enemy = _enemy;
		playerGridPos = _gridPos;
		knockDamage = _knockDamage;
		didDamage = false;
        attackInfo = _attackInfo;
        glyphKnock = false;
    }

    public EnemyKnockBackEvent(EnemyBase _enemy, GridPos _gridPos, int _knockDamage, AttackInfoObject _attackInfo, bool _glyphKnock)
    {
        enemyGridPos = new GridPos(_enemy.GridPosX, _enemy.GridPosY);
        enemy = _enemy;
        playerGridPos = _gridPos;
        knockDamage = _knockDamage;
        didDamage = false;
        attackInfo = _attackInfo;
        glyphKnock = _glyphKnock;
    }

    public override string ToString()
	{
		return base.ToString() + " Enemy '" + enemy.Name + "' is knocked back";
	}
}
