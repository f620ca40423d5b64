/*
 * Handler built with base(15) that registers no event types.
 */
using UnityEngine;

public class ClassBerserkerHandler : GameEventHandler
{
    public ClassBerserkerHandler() : base(15)
    {
    }
}
