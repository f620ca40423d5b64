/*
 * Makes the next melee hit leave the enemy at crushVal percent of its Health, using the
 * CrushingBlowEffect that the first registered handler adds. The real hit deals the gap as direct
 * damage, then removes the handler and the effect. The simulated hit only sets the preview's
 * enemyHealthEnd for the first attack. Duplicate handlers unregister themselves.
 */
using UnityEngine;

public class PlayerCrushingBlowHandler : GameEventHandler
{
    CrushingBlowEffect effect;

    public PlayerCrushingBlowHandler()
    {
        priority = 4;
        typeList.Clear();
        typeList.Add(typeof(PlayerDealMeleeDamageEvent));
        simulatedTypeList.Add(typeof(PlayerDealMeleeDamageEvent));
    }

    public override void PreAdditionHook()
    {
        GameEventHandler handler = EventManager.GetHandlerByType(typeof(PlayerCrushingBlowHandler));
        if (handler != null)
        {
            EventManager.RemoveHandler(this);
        }
        else
        {
            PlayerObject.GetPlayer().Effects.AddEffect(typeof(CrushingBlowEffect));
            // Only the surviving first handler caches effect, and both Process methods read
            // crushVal from it.
            effect = (CrushingBlowEffect)PlayerObject.GetPlayer().Effects.GetEffectInstance(typeof(CrushingBlowEffect));
        }

        base.PreAdditionHook();
    }

    public virtual void ProcessGameEvent(PlayerDealMeleeDamageEvent _event)
    {
        int toSmite = Mathf.FloorToInt(_event.enemy.Health * effect.crushVal / 100f);
        // For example, Health 50, crushVal 20 and damage 6 give toSmite 10 and extraDamage 34, so
        // the event's damage becomes 40.
        int extraDamage = _event.enemy.Health - toSmite - _event.damage;
        _event.enemy.TakeDamage(extraDamage, false);

        _event.damage += extraDamage;

        EventManager.RemoveHandler(this);
        _event.player.Effects.RemoveEffect(typeof(CrushingBlowEffect));
    }

    public virtual void ProcessSimulatedGameEvent(PlayerDealMeleeDamageEvent _event)
    {
        if (_event.attackInfo.attackCount == 0)
        {
            // Calculate for our enemy health end.
            int toSmite = Mathf.FloorToInt(_event.enemy.Health * effect.crushVal / 100f);
            _event.attackInfo.enemyHealthEnd = Mathf.FloorToInt(_event.enemy.Health * effect.crushVal / 100f);

            // The rest isn't needed until the game event deals damage for real. That takes care of updated _event ints.
        }
    }
}
