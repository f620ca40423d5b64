/*
 * Handler built with base(15) that registers no event types.
 */
using UnityEngine;

public class ClassAssassinHandler : GameEventHandler
{
    public ClassAssassinHandler() : base(15)
    {
    }
}
