// Plain stand-in of the Unity engine (see README): the engine's exception.
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message)
            : base(message)
        {
        }
    }
}
