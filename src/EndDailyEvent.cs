/*
 * Reports a daily result: a victory flag plus xp, piety and damage values, copied without checks,
 * with storeEvent cleared.
 */
using Common;
using UnityEngine;

public class EndDailyEvent : GameEvent
{
    public bool victory;
    public int xp;
    public int piety;
    public int damage;

    public EndDailyEvent(bool _victory, int _xp, int _piety, int _damage)
    {
        victory = _victory;
        piety = _piety;
        xp = _xp;
        damage = _damage;
        storeEvent = false;
    }
}
