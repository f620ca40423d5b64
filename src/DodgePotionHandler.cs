/// <summary>
/// Applies a dodge bonus that lasts until the player's next dodge. Later copies merge into the
/// first registered handler: each adds its own DodgeEffect instance for its bonus and folds that
/// bonus into the first handler's stack. One PlayerDodgeEvent then removes an effect sized to the
/// whole stack and ends the handler.
/// </summary>
public class DodgePotionHandler : GameEventHandler
{
    int bonus;
    /// <summary>
    /// Running total of the bonuses merged into this handler. For example, bonuses of 10 and then 5
    /// leave stack at 15 on the first handler.
    /// </summary>
    int stack;
    bool predictDodge;

    public DodgePotionHandler(int _bonus, bool _predictDodge)
    {
        priority = 2;
        typeList.Add(typeof(EnemyAttemptMeleeDamageEvent));
        typeList.Add(typeof(PlayerDodgeEvent));

        bonus = _bonus;
        predictDodge = _predictDodge;
    }

    public override void PreAdditionHook()
    {
        DodgePotionHandler sameHandler = (DodgePotionHandler)EventManager.GetHandlerByType(typeof(DodgePotionHandler));
        if (sameHandler != null)
        {
            EventManager.RemoveHandler(this);
            PlayerObject.GetPlayer().Effects.AddEffectInstance(typeof(DodgeEffect), new DodgeEffect(GameManager.player.Effects, bonus));
            sameHandler.stack += bonus;

            if (predictDodge)
            {
                sameHandler.predictDodge = true;
            }
        }
        else
        {
            PlayerObject.GetPlayer().Effects.AddEffectInstance(typeof(DodgeEffect), new DodgeEffect(GameManager.player.Effects, bonus));
            stack = bonus;
        }

        // This reads the copy's own flag, so a merged copy still queues the dodge roll when it was
        // asked to predict.
        if (predictDodge)
        {
            EventManager.AddEvent(new PlayerDodgeRollEvent(GameManager.player));
        }

        base.PreAdditionHook();
    }

    public virtual void ProcessGameEvent(EnemyAttemptMeleeDamageEvent _event)
    {

    }

    public virtual void ProcessGameEvent(PlayerDodgeEvent _event)
    {
        _event.player.Effects.RemoveEffectInstance(typeof(DodgeEffect), new DodgeEffect(_event.player.Effects, stack));
        EventManager.RemoveHandler(this);
    }
}
