/// <summary>
/// Turns one enemy melee hit into mana. Only the first registered instance stays and adds
/// DamageToManaEffect. The first EnemyDealMeleeDamageEvent that actually deals damage queues a
/// PlayerManaEvent for that damage amount, then removes both the effect and the handler.
/// </summary>
public class DamageToManaHandler : GameEventHandler
{
    public int bonus;

    public DamageToManaHandler()
    {
        priority = 5;
        typeList.Add(typeof(EnemyDealMeleeDamageEvent));
    }

    public override void PreAdditionHook()
    {
        // If a handler of this type is already registered, the new copy unregisters itself at
        // once, so stacking gives no extra charge or effect.
        GameEventHandler sameHandler = EventManager.GetHandlerByType(typeof(DamageToManaHandler));
        if (sameHandler != null)
        {
            EventManager.RemoveHandler(this);
        }
        else
        {
            PlayerObject.GetPlayer().Effects.AddEffect(typeof(DamageToManaEffect));
        }

        base.PreAdditionHook();
    }

    public void ProcessGameEvent(EnemyDealMeleeDamageEvent _event)
    {
        if (_event.dealsDamage)
        {
            EventManager.AddEvent(new PlayerManaEvent(_event.player, _event.damage));
            _event.player.Effects.RemoveEffect(typeof(DamageToManaEffect));
            EventManager.RemoveHandler(this);
        }
    }

    protected void RemoveHandler()
    {
        EventManager.RemoveHandler(this);

        PlayerObject.GetPlayer().Effects.RemoveEffect(typeof(ManaStrengthEffect));
        PlayerObject.GetPlayer().BaseDamage -= bonus;
    }
}
