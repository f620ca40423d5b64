/// <summary>
/// Gives one-shot poison immunity. The first registered handler adds ImmunePoisonEffect_once, later
/// copies unregister themselves, and the first EnemyPoisonStrikeEvent removes both the handler and
/// the effect.
/// </summary>
public class PlayerAntidoteHandler : GameEventHandler
{
    public PlayerAntidoteHandler() : base()
    {
        typeList.Add(typeof(EnemyPoisonStrikeEvent));
    }

    public override void PreAdditionHook()
    {
        // A registered copy means the effect was already added, so this instance adds nothing.
        GameEventHandler handler = EventManager.GetHandlerByType(typeof(PlayerAntidoteHandler));
        if (handler != null)
        {
            EventManager.RemoveHandler(this);
        }
        else
        {
            PlayerObject.GetPlayer().Effects.AddEffect(typeof(ImmunePoisonEffect_once));
        }

        base.PreAdditionHook();
    }

    public virtual void ProcessGameEvent(EnemyPoisonStrikeEvent _event)
    {
        EventManager.RemoveHandler(this);
        _event.player.Effects.RemoveEffect(typeof(ImmunePoisonEffect_once));
    }
}
