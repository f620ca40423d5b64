/*
 * Records the numbers for one attack in a fight between the player and an enemy: health before and
 * after, damage parts, resistances and stack counts. The first constructor reads these from both
 * sides' current effects and works out strike order. The copy constructor builds the following
 * attack from a previous one, folding each Mod field into its base value and resetting the Mods to
 * 0. A change meant to last only one attack is written as a reversal into a Mod field, so it takes
 * effect in the next object. Neither constructor sets nextAttack.
 */
using UnityEngine;

public class AttackInfoObject
{
    public int playerHealthStart;
    public int playerHealthEnd;
    //stat that needs to be kept after combat if the player is saved by death protection
    public int playerHealthGainAfterCombat;
    public int enemyHealthStart;
    public int enemyHealthEnd;
    public int playerBaseDamage;
    public int playerBonusDamage;
    public int playerExtraDamage;//aka, corrode stacks
    public int playerOutOfOrderDamage;
    public int enemyBaseDamage;
    public int enemyBonusDamage;
    public int enemyExtraDamage;
    //these are used to temporarily record the changes before being applied to the fresh AttackInfoObject
    public int playerBaseDamageMod;
    public int playerBonusDamageMod;
    public int playerExtraDamageMod;
    public int enemyBaseDamageMod;
    public int enemyBonusDamageMod;
    public int enemyExtraDamageMod;

    public int playerPhysicalResist;
    public int playerPhysicalResistCap;
    public int playerMagicResist;
    public int playerMagicResistCap;

    public int enemyPhysicalResist;
    public int enemyMagicResist;

    //for rage shield
    public int playerDamageReduction;
    public int enemyDamageReduction;

    //for death protection
    public int playerDeathProtectionStacks;
    public int enemyDeathProtectionStacks;
    public int playerDeathProtectionStacksMod;
    public int enemyDeathProtectionStacksMod;

    //for scorch
    public int enemyBurningStacks;

    //fortune hunter items
    public int triSwordBonus;

    //corrosive liquid
    public int playerCorrosiveStacks;

    //for knowing who strikes first in the current attack
    public bool playerStrikesFirst;
    //if the player striking first has been modified, eg. immobilize
    public bool playerStrikesFirstMod;

    public int attackCount;
    public bool playerDied;
    public bool playerSlowStrike;
    public bool playerMagicAttack;
    public bool playerMagicAttackMod;

    public AttackInfoObject nextAttack;

    public AttackInfoObject(PlayerObject _player, EnemyBase _enemy)
    {
        playerOutOfOrderDamage = 0;

        playerHealthGainAfterCombat = 0;

        attackCount = 0;

        playerDied = false;
        // CheckStrikeOrder returns false when the player goes first, hence the negation. It also
        // sets playerSlowStrike as a side effect.
        playerStrikesFirst = !CheckStrikeOrder(_player, _enemy);
        playerStrikesFirstMod = playerStrikesFirst;

        // This leaves the current attack's order as computed, but makes the next attack in the
        // chain start with playerStrikesFirst false.
        if (_player.Effects.CheckEffect(typeof(OnceOffFirstStrikeEffect)) || _enemy.Effects.CheckEffect(typeof(SlowedEffect)))
        {
            playerStrikesFirstMod = false;
        }

        playerHealthStart = _player.Health;
        playerHealthEnd = _player.Health;

        enemyHealthStart = _enemy.Health;
        enemyHealthEnd = _enemy.Health;

        playerMagicAttack = false;
        playerMagicAttackMod = false;
        if (_player.Effects.CheckEffect(typeof(MagicDamageEffect)))
        {
            playerMagicAttack = true;
            playerMagicAttackMod = true;
            // Stays at 1 when the enemy has no MagicDamageEffect instance, so a player with
            // BlessStrikeEffect then loses the magic flag from the next attack on.
            int enemyJuiceLevel = 1;
            if(_enemy.Effects.GetEffectInstance(typeof(MagicDamageEffect)) != null)
                enemyJuiceLevel = ((MagicDamageEffect)_enemy.Effects.GetEffectInstance(typeof(MagicDamageEffect))).EffectCount;
            //player isn't strong against higher juice monsters
            if (_player.Effects.CheckEffect(typeof(BlessStrikeEffect)) && enemyJuiceLevel < 2)
            {
                playerMagicAttackMod = false;
            }
        }

        playerBaseDamage = _player.AdjustedBaseDamage;
        playerBonusDamage = _player.BonusDamagePercentage;
        playerExtraDamage = 0;
        if (_enemy.Effects.CheckEffect(typeof(CorrodedEffect)))
        {
            // The same pattern is used for the stack reads below. The value is 1 if CheckEffect
            // finds the effect but no instance comes back, and the instance's EffectCount
            // otherwise.
            playerExtraDamage = 1;
            if (_enemy.Effects.GetEffectInstance(typeof(CorrodedEffect)) != null)
                playerExtraDamage = ((CorrodedEffect)_enemy.Effects.GetEffectInstance(typeof(CorrodedEffect))).EffectCount;
        }


        enemyBaseDamage = _enemy.Damage;
        enemyBonusDamage = 0;
        enemyExtraDamage = 0;
        if (_player.Effects.CheckEffect(typeof(CorrodedEffect)))
        {
            enemyExtraDamage = 1;
            if (_player.Effects.GetEffectInstance(typeof(CorrodedEffect)) != null)
                enemyExtraDamage = ((CorrodedEffect)_player.Effects.GetEffectInstance(typeof(CorrodedEffect))).EffectCount;
        }
                

        playerBaseDamageMod = 0;
        playerBonusDamageMod = 0;
        playerExtraDamageMod = 0;
        playerCorrosiveStacks = 0;
        // These negative Mods take effect in the next attack. With AdjustedBaseDamage 10 and
        // strengthAdded 3, this attack uses 10 and the next uses 7.
        if (_player.Effects.CheckEffect(typeof(ManaStrengthEffect)))
        {
            playerBaseDamageMod -= ((ManaStrengthEffect)_player.Effects.GetEffectInstance(typeof(ManaStrengthEffect))).strengthAdded;
        }
        MightEffect mightEffect = _player.Effects.GetEffectInstance(typeof(MightEffect)) as MightEffect;
        if (mightEffect != null)
        {
            playerBonusDamageMod -= mightEffect.bonusDamageIncrease;
            playerBaseDamageMod -= mightEffect.baseDamageIncrease;
        }
                  
        if (_player.Effects.CheckEffect(typeof(PlayerBerserkEffect)))
        {
            playerBonusDamageMod -= ((PlayerBerserkEffect)_player.Effects.GetEffectInstance(typeof(PlayerBerserkEffect))).bonusDamage;
        }
        if (!_enemy.Effects.CheckEffect(typeof(UndeadEffect)) && 
            _player.Effects.CheckEffect(typeof(PriestGoodGollyEffect)) &&
            _player.Effects.CheckEffect(typeof(PepperSprayEffect)))
        {
            // Flat bonus-percentage changes, also applied from the next attack on: +100 when both
            // effects are present against a non-Undead enemy, and -40 when the enemy is poisoned
            // and the player has AssasinPoisonEffect.
            playerBonusDamageMod += 100;
        }
        if (_enemy.Effects.CheckEffect(typeof(PoisonEnemyEffect)) &&
            _player.Effects.CheckEffect(typeof(AssasinPoisonEffect)))
        {
            playerBonusDamageMod -= 40;
        }
        
        
        enemyBaseDamageMod = 0;
        enemyBonusDamageMod = 0;
        enemyExtraDamageMod = 0;

        playerPhysicalResist = 0;
        if (_player.Effects.CheckEffect(typeof(PhysicalResistEffect)))
        {
            playerPhysicalResist = (int)((PhysicalResistEffect)(_player.Effects.GetEffectInstance(typeof(PhysicalResistEffect)))).totalResistance;
            // The cap is set only when the effect is present; otherwise it keeps the int default
            // of 0.
            playerPhysicalResistCap = _player.MaxResistance;
        }
        playerMagicResist = 0;
        if (_player.Effects.CheckEffect(typeof(MagicResistEffect)))
        {
            playerMagicResist = (int)((MagicResistEffect)(_player.Effects.GetEffectInstance(typeof(MagicResistEffect)))).totalResistance;
            playerMagicResistCap = _player.MaxResistance;
        }

        enemyPhysicalResist = 0;
        if (_enemy.Effects.CheckEffect(typeof(PhysicalResistEffect)))
        {
            // Enemy resistances come from resistancePercentage. Player resistances come from
            // totalResistance, truncated to int.
            enemyPhysicalResist = ((PhysicalResistEffect)(_enemy.Effects.GetEffectInstance(typeof(PhysicalResistEffect)))).resistancePercentage;
        }
        enemyMagicResist = 0;
        if (_enemy.Effects.CheckEffect(typeof(MagicResistEffect)))
        {
            enemyMagicResist = ((MagicResistEffect)(_enemy.Effects.GetEffectInstance(typeof(MagicResistEffect)))).resistancePercentage;
        }

        playerDeathProtectionStacks = 0;
        if (_player.Effects.CheckEffect(typeof(DeathProtectionEffect)))
        {
            // The player's stacks are 1 whenever the effect is present, whatever its count. The
            // enemy's stacks use EffectCount.
            playerDeathProtectionStacks = 1;
        }
        enemyDeathProtectionStacks = 0;
        if (_enemy.Effects.CheckEffect(typeof(DeathProtectionEffect)))
        {
            enemyDeathProtectionStacks = 1;
            if (_enemy.Effects.GetEffectInstance(typeof(DeathProtectionEffect)) != null)
                enemyDeathProtectionStacks = ((DeathProtectionEffect)_enemy.Effects.GetEffectInstance(typeof(DeathProtectionEffect))).EffectCount;
        }
        playerDeathProtectionStacksMod = 0;
        enemyDeathProtectionStacksMod = 0;
        
        playerDamageReduction = 0;
        if (_player.Effects.CheckEffect(typeof(DamageReductionEffect)))
        {
            playerDamageReduction = 1;
            if (_player.Effects.GetEffectInstance(typeof(DamageReductionEffect)) != null)
                playerDamageReduction = ((DamageReductionEffect)_player.Effects.GetEffectInstance(typeof(DamageReductionEffect))).EffectCount;
        }
        // Runs after the resist and reduction reads, so Cursed overrides all three with 0.
        if (_player.Effects.CheckEffect(typeof(CursedEffect)))
        {
            playerDamageReduction = 0;
            playerPhysicalResist = 0;
            playerMagicResist = 0;
        }

        if (_player.Effects.CheckEffect(typeof(PhysicalPierceEffect)))
        {
            // Lowers enemy resist but never below 0. Resist 30 with piercePercent 50 gives 0, and
            // with piercePercent 20 gives 10.
            enemyPhysicalResist = Mathf.Max(0, enemyPhysicalResist - ((PhysicalPierceEffect)_player.Effects.GetEffectInstance(typeof(PhysicalPierceEffect))).piercePercent);
        }
        if (_player.Effects.CheckEffect(typeof(SpellPierceEffect)))
        {
            enemyMagicResist = 0;
        }
        // Checked after both pierce effects, so an immune enemy keeps 100 even against piercing.
        if (_enemy.Effects.CheckEffect(typeof(ImmunePhysicalEffect)))
        {
            enemyPhysicalResist = 100;
        }
        if (_enemy.Effects.CheckEffect(typeof(ImmuneMagicEffect)))
        {
            enemyMagicResist = 100;
        }

        enemyBurningStacks = 0;
        if (_enemy.Effects.CheckEffect(typeof(BurningEffect)))
        {
            enemyBurningStacks = 1;
            if (_enemy.Effects.GetEffectInstance(typeof(BurningEffect)) != null)
                enemyBurningStacks = ((BurningEffect)_enemy.Effects.GetEffectInstance(typeof(BurningEffect))).EffectCount;
        }

        triSwordBonus = 0;
        if (EventManager.HandlerExists<TriSwordHandler>())
        {
            triSwordBonus = EventManager.GetHandlerByType<TriSwordHandler>().TriSwordDamageBonus;
        }
		//Application of orb bonuses are done automatically by the post attack effect of tri swords
        //(since the bonus with 2 swords should only come after the first) so the first bonus is taken away now
        if (triSwordBonus > 0)
        {
            // Trace with bonus 2: this object's Mod is -1, so the second attack's base drops by 1.
            // The second object has bonus 1 and decrements its Mod again, so the third attack
            // drops by another 1. From the third object on the bonus is 0 or less and nothing more
            // is taken.
            playerBaseDamageMod--;
        }
    }

    //as at the end of the AttackInfoObject we prepare the next AttackInfoObject, there is no need to set the player/enemy hp
    //or check for strike order.
    //we input the "mods" from the previous attack so that the effects will get dispelled in the next attack
    public AttackInfoObject(AttackInfoObject _copyMe)
    {
        // Out-of-order damage and after-combat health gain start fresh. playerSlowStrike and
        // nextAttack are not carried over, so they keep their defaults.
        playerOutOfOrderDamage = 0;

        playerHealthGainAfterCombat = 0;

        attackCount = _copyMe.attackCount + 1;
        playerDied = _copyMe.playerDied;
        playerStrikesFirst = _copyMe.playerStrikesFirstMod;
        playerStrikesFirstMod = _copyMe.playerStrikesFirstMod;

        // Both sides start this attack at the previous attack's end health.
        playerHealthStart = _copyMe.playerHealthEnd;
        playerHealthEnd = _copyMe.playerHealthEnd;

        enemyHealthStart = _copyMe.enemyHealthEnd;
        enemyHealthEnd = _copyMe.enemyHealthEnd;

        playerMagicAttack = _copyMe.playerMagicAttackMod;
        playerMagicAttackMod = _copyMe.playerMagicAttackMod;

        // Only base damage has a floor after adding the Mod: base 2 with Mod -3 gives 1. Bonus and
        // extra damage can go below 1.
        playerBaseDamage = _copyMe.playerBaseDamage + _copyMe.playerBaseDamageMod;
        if (playerBaseDamage < 1)
            playerBaseDamage = 1;
        playerBonusDamage = _copyMe.playerBonusDamage + _copyMe.playerBonusDamageMod;
        playerExtraDamage = _copyMe.playerExtraDamage + _copyMe.playerExtraDamageMod;

        enemyBaseDamage = _copyMe.enemyBaseDamage + _copyMe.enemyBaseDamageMod;
        enemyBonusDamage = _copyMe.enemyBonusDamage + _copyMe.enemyBonusDamageMod;
        enemyExtraDamage = _copyMe.enemyExtraDamage + _copyMe.enemyExtraDamageMod;

        playerBaseDamageMod = 0;
        playerBonusDamageMod = 0;
        playerExtraDamageMod = 0;
        // Corrosive stacks and all resistances are copied unchanged, since they have no Mod
        // fields.
        playerCorrosiveStacks = _copyMe.playerCorrosiveStacks;

        enemyBaseDamageMod = 0;
        enemyBonusDamageMod = 0;
        enemyExtraDamageMod = 0;

        playerPhysicalResist = _copyMe.playerPhysicalResist;
        playerPhysicalResistCap = _copyMe.playerPhysicalResistCap;
        playerMagicResist = _copyMe.playerMagicResist;
        playerMagicResistCap = _copyMe.playerMagicResistCap;
        playerDamageReduction = _copyMe.playerDamageReduction;
        enemyPhysicalResist = _copyMe.enemyPhysicalResist;
        enemyMagicResist = _copyMe.enemyMagicResist;
        // Adds the previous attack's death protection Mods, so 2 stacks with Mod -1 leave 1 for
        // this attack.
        playerDeathProtectionStacks = _copyMe.playerDeathProtectionStacks + _copyMe.playerDeathProtectionStacksMod;
        enemyDeathProtectionStacks = _copyMe.enemyDeathProtectionStacks + _copyMe.enemyDeathProtectionStacksMod;
        playerDeathProtectionStacksMod = 0;
        enemyDeathProtectionStacksMod = 0;
        enemyBurningStacks = _copyMe.enemyBurningStacks;
        // Counts down by one per attack, which limits how many attacks receive the base-damage
        // decrement.
        triSwordBonus = _copyMe.triSwordBonus - 1;
        if (triSwordBonus > 0)
        {
            playerBaseDamageMod--;
        }
    }

    public bool CheckStrikeOrder(PlayerObject _player, EnemyBase _enemy)
    {
        return CheckStrikeOrder(_player, _enemy, false);
    }
    /// <summary>
    /// Each later check overrides earlier ones, so the last matching rule decides. Example: player
    /// level 5, enemy level 3 with FirstStrikeEffect turns the result back to true (enemy first),
    /// unless the enemy is Slowed or the player has Reflex.
    /// </summary>
    public bool CheckStrikeOrder(PlayerObject _player, EnemyBase _enemy, bool _testWithPlayerFirstStrike)
    {
        bool playerStrikesFirst = true;
        playerSlowStrike = false;

        if (_enemy.Level < _player.Level)
            playerStrikesFirst = false;
        // _testWithPlayerFirstStrike behaves as if the player had a first-strike effect. A player
        // with SlowStrikeEffect gains nothing here.
        if (_player.Effects.CheckEffect(typeof(FirstStrikeEffect)) || 
            _player.Effects.CheckEffect(typeof(OnceOffFirstStrikeEffect)) || 
            _testWithPlayerFirstStrike)
        {
            if(!_player.Effects.CheckEffect(typeof(SlowStrikeEffect)))
                playerStrikesFirst = false;
        }

        if (_enemy.Effects.CheckEffect(typeof(FirstStrikeEffect)) ||
            _enemy.Effects.CheckEffect(typeof(OnceOffFirstStrikeEffect)))
        {
            playerStrikesFirst = true;
        }
        if (_enemy.Effects.CheckEffect(typeof(SlowedEffect)))
        {
            playerStrikesFirst = false;
        }

        if (_player.Effects.CheckEffect(typeof(SlowStrikeEffect)))
        {
            // && binds tighter than ||, so this reads as (no first strike of either kind) or the
            // test flag. When it holds, the enemy goes first and playerSlowStrike is marked.
            if (!_player.Effects.CheckEffect(typeof(FirstStrikeEffect)) && !_player.Effects.CheckEffect(typeof(OnceOffFirstStrikeEffect)) || _testWithPlayerFirstStrike)
            {
                playerStrikesFirst = true;
                playerSlowStrike = true;
            }    
        }

        // Checked last, so Reflex overrides every rule above and clears the slow-strike mark.
        if (_player.Effects.CheckEffect(typeof(ReflexEffect)))
        {
            playerStrikesFirst = false;
            playerSlowStrike = false;
        }

        return playerStrikesFirst;
    }
}
