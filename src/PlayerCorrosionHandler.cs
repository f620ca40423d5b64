/// <summary>
/// Resolves corrosion attempts. A PlayerTryCorrosionEvent becomes a PlayerCorrosionEvent unless the
/// player has ImmuneCorrosionEffect, and that event plays the corrosion animation at the player's
/// cell and adds CorrodedEffect. The simulated path instead queues a simulated corrosion event and
/// raises the attack preview's enemyExtraDamageMod by one.
/// </summary>
public class PlayerCorrosionHandler : GameEventHandler
{
    public PlayerCorrosionHandler()
    {
        priority = 5;
        // Clear drops whatever typeList held, so only the two types listed here remain.
        typeList.Clear();
        typeList.Add(typeof(PlayerCorrosionEvent));
        typeList.Add(typeof(PlayerTryCorrosionEvent));
        simulatedTypeList.Add(typeof(PlayerTryCorrosionEvent));
    }

    public virtual void ProcessGameEvent(PlayerTryCorrosionEvent _event)
    {
        if (!_event.player.Effects.CheckEffect(typeof(ImmuneCorrosionEffect)))
        {
            EventManager.AddEvent(new PlayerCorrosionEvent(_event.player, _event.enemy));
        }
    }
    public virtual void ProcessSimulatedGameEvent(PlayerTryCorrosionEvent _event)
    {
        if (!_event.player.Effects.CheckEffect(typeof(ImmuneCorrosionEffect)))
        {
            EventManager.AddSimulatedEvent(new PlayerCorrosionEvent(_event.player, _event.enemy));
            if (_event.attackInfo != null) { _event.attackInfo.enemyExtraDamageMod++; }
        }
    }

    public virtual void ProcessGameEvent(PlayerCorrosionEvent _event)
    {
        EventManager.AddEvent(new AnimCorrosionEvent(new GridPos(_event.player.GridPosX, _event.player.GridPosY), 0.01f));
        _event.player.Effects.AddEffect(typeof(CorrodedEffect));
    }
}
