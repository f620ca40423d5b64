using UnityEngine;

/// <summary>
/// A monster on a grid level. Its stats follow the level as the hero's do: health 10 * level - 1 and
/// damage 5 * level / 2, so a hero at full health beats one of its own level that strikes first
/// and one a level above takes most or all of its health. They are scaled by the kind's
/// multipliers and then by the level's toughness. The sprite number is sheet|index.
/// </summary>
public class EnemyBase
{
	protected int level;
	protected string nameKey;
	protected int spriteNum;
	protected float healthMultiplier;
	protected float damageMultiplier;
	protected int health;
	protected int healthMax;
	protected int damage;
	protected float toughnessHealth;
	protected float toughnessDamage;
	protected EffectManager effects;
	protected InventoryItem dropItem;
	protected GridLevel parentLevel;
	protected int gridPosX;
	protected int gridPosY;
	protected GameEventHandler regenHandler;
	protected DDGameObject inGameObject;

	public EnemyBase(int _level, string _nameKey, int _spriteNum, float _healthMultiplier, float _damageMultiplier)
	{
		level = _level;
		nameKey = _nameKey;
		spriteNum = _spriteNum;
		healthMultiplier = _healthMultiplier;
		damageMultiplier = _damageMultiplier;
		toughnessHealth = 1f;
		toughnessDamage = 1f;
		effects = new EffectManager(this);
		gridPosX = -1;
		gridPosY = -1;
	}

	#region properties

	public int Level { get { return level; } }

	public string Name
	{
		get { return TextManager.getTextManager().GetText("EnemyName_" + nameKey); }
	}

	public int SpriteNum { get { return spriteNum; } }

	public int Health { get { return health; } }

	public int HealthMax { get { return healthMax; } }

	public int Damage
	{
		get { return damage; }
		set { damage = value; }
	}

	public virtual bool IsBoss { get { return false; } }

	public EffectManager Effects { get { return effects; } }

	public GridLevel ParentLevel { get { return parentLevel; } }

	public int GridPosX { get { return gridPosX; } }

	public int GridPosY { get { return gridPosY; } }

	/// <summary>
	/// Whether the player has met the enemy: it stands on a revealed block.
	/// </summary>
	public bool IsRevealed { get { return parentLevel != null && parentLevel.IsRevealed(gridPosX, gridPosY); } }

	public DDGameObject InGameObject { get { return inGameObject; } }

	public InventoryItem DropItem
	{
		get { return dropItem; }
		set { dropItem = value; }
	}

	public float ToughnessHealth
	{
		get { return toughnessHealth; }
		set { toughnessHealth = value; }
	}

	public float ToughnessDamage
	{
		get { return toughnessDamage; }
		set { toughnessDamage = value; }
	}

	public GameEventHandler RegenHandler
	{
		get { return regenHandler; }
		set { regenHandler = value; }
	}

	#endregion

	/// <summary>
	/// Sets the stats for the level and adds the kind's traits.
	/// </summary>
	public virtual void Setup()
	{
		healthMax = Mathf.RoundToInt((10 * level - 1) * healthMultiplier);
		health = healthMax;
		damage = Mathf.RoundToInt(5 * level / 2f * damageMultiplier);
		AddTraits();
	}

	/// <summary>
	/// Kinds with traits add their effects here.
	/// </summary>
	protected virtual void AddTraits()
	{
	}

	public void ApplyToughness()
	{
		healthMax = Mathf.Max(1, Mathf.RoundToInt(healthMax * toughnessHealth));
		health = healthMax;
		damage = Mathf.RoundToInt(damage * toughnessDamage);
	}

	/// <summary>
	/// Puts the enemy on a block, draws it there, gives it the standard regeneration handler and
	/// has its hidden-enemy indicator evaluated; on a revealed block the player meets it at once.
	/// </summary>
	public void PlaceInGrid(GridLevel _level, int _x, int _y)
	{
		parentLevel = _level;
		gridPosX = _x;
		gridPosY = _y;
		_level.SetEnemy(_x, _y, this);

		inGameObject = DDGameObject.CreateNew(1, 1);
		_level.AddChild(inGameObject);
		inGameObject.transform.localPosition = new Vector3(_x, _y, -0.3f);
		inGameObject.AddChild(GetSprite(1, 1));

		regenHandler = new EnemyRegenHandler(this);
		EventManager.AddHandler(regenHandler);
		EventManager.AddEvent(new EnemyEvaluateIndicatorEvent(this));
		if (IsRevealed)
			effects.AddEnemyCodexEntries();
	}

	/// <summary>
	/// Moves the enemy, with its object, to another block of its level.
	/// </summary>
	public void MoveTo(int _x, int _y)
	{
		parentLevel.RemoveEnemy(gridPosX, gridPosY);
		gridPosX = _x;
		gridPosY = _y;
		parentLevel.SetEnemy(_x, _y, this);
		inGameObject.transform.localPosition = new Vector3(_x, _y, -0.3f);
	}

	public void AddHealth(int _amount)
	{
		health = Mathf.Max(0, Mathf.Min(health + _amount, healthMax));
	}

	public void TakeDamage(int _damage)
	{
		TakeDamage(_damage, true);
	}

	/// <summary>
	/// Lowers health, not below 0. With _raiseDeath, dropping to 0 raises the EnemyDeathEvent, or
	/// the EnemyReviveEvent for an enemy that can revive.
	/// </summary>
	public void TakeDamage(int _damage, bool _raiseDeath)
	{
		health = Mathf.Max(0, health - _damage);
		if (health == 0 && _raiseDeath)
		{
			if (effects.CheckEffect(typeof(ReviveEffect)))
				EventManager.AddEvent(new EnemyReviveEvent(this));
			else
				EventManager.AddEvent(new EnemyDeathEvent(GameManager.player, this));
		}
	}

	/// <summary>
	/// The magic resistance the player's spells meet, as an attack reads it: none under the player's
	/// spell pierce, all when immune to magic.
	/// </summary>
	public float GetMagicResist()
	{
		return new AttackInfoObject(GameManager.player, this).enemyMagicResist;
	}

	/// <summary>
	/// Removes the enemy's object and its regeneration handler; the grid entry is the caller's.
	/// </summary>
	public void Kill()
	{
		if (regenHandler != null)
		{
			EventManager.RemoveHandler(regenHandler);
			regenHandler = null;
		}
		if (inGameObject != null)
		{
			inGameObject.Destroy();
			inGameObject = null;
		}
	}

	public SpriteBase GetSprite(int _width, int _height)
	{
		return SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNum, _width, _height);
	}

	public SpriteBase GetPortrait(float _width, float _height)
	{
		return SpriteLoader.GetSpriteLoader().GetSpriteFromNumber(spriteNum, _width, _height);
	}

	/// <summary>
	/// The hover panel, or the panel of the selected enemy.
	/// </summary>
	public InfoPanelBase CreateInfoPanel(bool _hoverPanel)
	{
		return _hoverPanel ? EnemyInfoPanel.CreateNew(this) : EnemySelectedInfoPanel.CreateNew(this);
	}
}
