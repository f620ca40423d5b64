// Plain stand-in of the Unity engine (see README): game time, advanced by the Player a fixed step each frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static float step = 1f / 30f;
        internal static float now;
        internal static float real;

        public static float deltaTime
        {
            get { return step; }
        }

        public static float time
        {
            get { return now; }
        }

        public static float realtimeSinceStartup
        {
            get { return real; }
        }
    }
}
