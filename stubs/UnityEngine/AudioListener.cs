// Plain stand-in of the Unity engine (see README): the listener; holds the master volume, plays nothing.
namespace UnityEngine
{
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }
}
