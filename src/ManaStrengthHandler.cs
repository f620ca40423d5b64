/// <summary>
/// Turns the player's level, plus all current mana when draining, into a temporary BaseDamage bonus
/// shown as ManaStrengthEffect. Only one bonus is active at a time: a weaker newcomer removes
/// itself, and otherwise the older handler is undone first. The bonus is taken back through
/// RemoveHandler when the player deals melee damage or an enemy is knocked back.
/// </summary>
public class ManaStrengthHandler : GameEventHandler
{
    public int bonus;
    /// <summary>
    /// This initializer runs in both constructors, and the two-argument constructor then overwrites
    /// it.
    /// </summary>
    public int baseBonus = GameManager.player.Level;

    private bool drainMana = true;

    public ManaStrengthHandler()
    {
        typeList.Add(typeof(PlayerDealMeleeDamageEvent));
        typeList.Add(typeof(EnemyKnockBackEvent));
    }

    public ManaStrengthHandler(int _baseBonus, bool _drainMana)
    {
        baseBonus = _baseBonus;
        drainMana = _drainMana;

        typeList.Add(typeof(PlayerDealMeleeDamageEvent));
        typeList.Add(typeof(EnemyKnockBackEvent));
    }

    public override void PreAdditionHook()
    {
        bonus = baseBonus;
        if (drainMana)
        {
            bonus += PlayerObject.GetPlayer().Mana;
        }

        GameEventHandler sameHandler = EventManager.GetHandlerByType(typeof(ManaStrengthHandler));
        // Ties go to the newcomer. With an existing bonus of 8, a new bonus of 8 replaces it,
        // while a new bonus of 5 unregisters itself.
        if (sameHandler != null && bonus < ((ManaStrengthHandler)sameHandler).bonus)
        {
            EventManager.RemoveHandler(this);
        }
        else
        {
            // Undoing the old handler first subtracts its bonus from BaseDamage, so two bonuses
            // are never added together.
            if (sameHandler != null)
            {
                ((ManaStrengthHandler)sameHandler).RemoveHandler();
            }

            PlayerObject.GetPlayer().Effects.AddEffectInstance(typeof(ManaStrengthEffect), new ManaStrengthEffect(PlayerObject.GetPlayer().Effects, bonus));

            if (drainMana)
            {
                PlayerObject.GetPlayer().Mana = 0;
            }
            PlayerObject.GetPlayer().BaseDamage += bonus;
        }

        base.PreAdditionHook();
    }

    public void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
    {
        RemoveHandler();
    }

    public void ProcessGameEvent(EnemyKnockBackEvent _event)
    {
        RemoveHandler();
    }

    protected void RemoveHandler()
    {
        EventManager.RemoveHandler(this);

        PlayerObject.GetPlayer().Effects.RemoveEffect(typeof(ManaStrengthEffect));
        PlayerObject.GetPlayer().BaseDamage -= bonus;
    }
}
