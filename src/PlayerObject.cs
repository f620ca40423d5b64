using UnityEngine;

/// <summary>
/// The player in the dungeon: stats, effects, inventory and position. A new player starts at
/// level 1 with 10 health, 10 mana, 5 base damage and ten one-item inventory slots; class and
/// race changes are applied by their own code.
/// </summary>
public class PlayerObject
{
	protected PlayerClass playerClass;
	protected PlayerRace race;
	protected EffectManager effects;
	protected Inventory inventory;
	protected int level;
	protected int experience;
	protected int health;
	protected int healthMax;
	protected float healthRegen;
	protected int mana;
	protected int manaMax;
	protected int manaRegen;
	protected int baseDamage;
	protected int bonusDamagePercentage;
	protected int gold;
	protected int piety;
	protected int maxResistance;
	protected int gridPosX;
	protected int gridPosY;
	protected DDGameObject inGameObject;
	protected SpriteBase playerSprite;

	public PlayerObject(PlayerClass _class, PlayerRace _race)
	{
		playerClass = _class;
		race = _race;
		effects = new EffectManager(this);
		inventory = new Inventory(this);
		for (int i = 0; i < 10; i++)
			inventory.AddSlot(new InventorySlot(InventoryItemType.Physical | InventoryItemType.Key | InventoryItemType.Dropped | InventoryItemType.PlayerInitialized, 1));
		level = 1;
		healthMax = 10;
		health = healthMax;
		healthRegen = 1f;
		manaMax = 10;
		mana = manaMax;
		manaRegen = 1;
		baseDamage = 5;
		bonusDamagePercentage = 0;
		maxResistance = 75;
		gridPosX = -1;
		gridPosY = -1;
	}

	public static PlayerObject GetPlayer()
	{
		return GameManager.player;
	}

	#region properties

	public PlayerClass Class { get { return playerClass; } }

	public PlayerRace Race { get { return race; } }

	public EffectManager Effects { get { return effects; } }

	public Inventory Inventory { get { return inventory; } }

	public DDGameObject InGameObject { get { return inGameObject; } }

	public SpriteBase PlayerSprite { get { return playerSprite; } }

	public int GridPosX { get { return gridPosX; } }

	public int GridPosY { get { return gridPosY; } }

	public int Level
	{
		get { return level; }
		set { level = value; }
	}

	/// <summary>
	/// Experience towards the next level, which takes 5 per level.
	/// </summary>
	public int Experience { get { return experience; } }

	public int ExperienceMax { get { return 5 * level; } }

	public int Health
	{
		get { return health; }
		set { health = value; }
	}

	public int HealthMax
	{
		get { return healthMax; }
		set { healthMax = value; }
	}

	/// <summary>
	/// Health regained per revealed tile, per level.
	/// </summary>
	public float HealthRegen
	{
		get { return healthRegen; }
		set { healthRegen = value; }
	}

	public int Mana
	{
		get { return mana; }
		set { mana = value; }
	}

	public int ManaMax
	{
		get { return manaMax; }
		set { manaMax = value; }
	}

	/// <summary>
	/// Mana regained per revealed tile.
	/// </summary>
	public int ManaRegen
	{
		get { return manaRegen; }
		set { manaRegen = value; }
	}

	public int BaseDamage
	{
		get { return baseDamage; }
		set { baseDamage = value; }
	}

	/// <summary>
	/// The base damage an attack starts from; lowering effects never take it below 1.
	/// </summary>
	public int AdjustedBaseDamage
	{
		get { return Mathf.Max(1, baseDamage); }
	}

	public int BonusDamagePercentage
	{
		get { return bonusDamagePercentage; }
		set { bonusDamagePercentage = value; }
	}

	public int Gold
	{
		get { return gold; }
		set { gold = value; }
	}

	public int Piety
	{
		get { return piety; }
		set { piety = value; }
	}

	/// <summary>
	/// The cap on physical and magic resistance, in percent.
	/// </summary>
	public int MaxResistance
	{
		get { return maxResistance; }
		set { maxResistance = value; }
	}

	#endregion

	/// <summary>
	/// Puts the player on a block of _level and draws the class sprite there.
	/// </summary>
	public void PlaceInGrid(GridLevel _level, int _x, int _y)
	{
		gridPosX = _x;
		gridPosY = _y;
		if (inGameObject == null)
		{
			inGameObject = DDGameObject.CreateNew(1, 1);
			playerSprite = playerClass.GetSprite(false);
			inGameObject.AddChild(playerSprite);
		}
		_level.AddChild(inGameObject);
		inGameObject.transform.localPosition = new Vector3(_x, _y, -0.4f);
	}

	public void AddChild(MonoBehaviour _child)
	{
		inGameObject.AddChild(_child);
	}

	/// <summary>
	/// Each full bar of experience is a level: health max +10 and base damage +5, as a new player
	/// starts with, then full health and mana.
	/// </summary>
	public void AddExperience(int _amount)
	{
		experience += _amount;
		while (experience >= ExperienceMax)
		{
			experience -= ExperienceMax;
			level++;
			healthMax += 10;
			baseDamage += 5;
			health = healthMax;
			mana = manaMax;
			EventManager.AddEvent(new LevelUpEvent(this, level));
		}
	}

	public void AddMana(int _amount)
	{
		mana = Mathf.Max(0, Mathf.Min(mana + _amount, manaMax));
	}

	/// <summary>
	/// Damage that can take the player down to 1 health but never kills.
	/// </summary>
	public void TakeNonLethalDamage(int _damage)
	{
		health = Mathf.Max(1, health - _damage);
	}

	public int CalcManaCost(int _manaCost)
	{
		return Mathf.Max(0, _manaCost);
	}

	/// <summary>
	/// Fits the health to a changed maximum.
	/// </summary>
	public void SetMiniHealthBar()
	{
		health = Mathf.Min(health, healthMax);
	}
}
