/// <summary>
/// Poison stacks on an enemy: each stack eats one point of the enemy's regeneration. numTiles is
/// how many unrevealed tiles a move must uncover before the stacks bite.
/// </summary>
public class PoisonStackEnemyEffect : AppliedEffect
{
	public int poisonStacks;
	public int numTiles;
	protected EnemyBase enemy;
	// The mark on the enemy while the stacks last.
	public EnemyPoisonStackEffectHandler marker;

	public PoisonStackEnemyEffect(EffectManager _manager)
		: this(_manager, 1, _manager.Owner as EnemyBase)
	{
	}

	public PoisonStackEnemyEffect(EffectManager _manager, int _poisonStacks, EnemyBase _enemy)
		: base(_manager, _poisonStacks, 12288 | 43)
	{
		poisonStacks = _poisonStacks;
		enemy = _enemy;
		numTiles = 1;
	}

	public override void Combine(AppliedEffect _other)
	{
		base.Combine(_other);
		poisonStacks += ((PoisonStackEnemyEffect)_other).poisonStacks;
	}

	public override bool Separate(AppliedEffect _other)
	{
		poisonStacks -= ((PoisonStackEnemyEffect)_other).poisonStacks;
		base.Separate(_other);
		if (poisonStacks <= 0 && marker != null)
			EventManager.RemoveHandler(marker);
		return poisonStacks <= 0;
	}
}
