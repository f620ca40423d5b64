/*
 * Carries a piety effect as an event payload; ToString appends that effect's own text to the base
 * description.
 */
using UnityEngine;

public class AddPietyLogMessageEvent : GameEvent
{
    public PietyEffectBase effect;

    public AddPietyLogMessageEvent(PietyEffectBase _effect)
    {
        effect = _effect;
    }

    public override string ToString()
    {
        return base.ToString() + " emitting god message " + effect.ToString();
    }
}
