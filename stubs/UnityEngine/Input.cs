// Plain stand-in of the Unity engine (see README): input as the Player sets it each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        internal static Vector3 mouse;
        internal static readonly bool[] buttonHeld = new bool[3];
        internal static readonly bool[] buttonDown = new bool[3];
        internal static readonly bool[] buttonUp = new bool[3];
        internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        internal static string typed = string.Empty;

        // Called by the Player after each frame: what was down or up this frame is over.
        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                buttonDown[i] = false;
                buttonUp[i] = false;
            }
            keysDown.Clear();
            keysUp.Clear();
            typed = string.Empty;
        }

        internal static void SetButton(int button, bool held)
        {
            if (buttonHeld[button] != held)
            {
                (held ? buttonDown : buttonUp)[button] = true;
            }
            buttonHeld[button] = held;
        }

        internal static void SetKey(KeyCode key, bool held)
        {
            if (held && keysHeld.Add(key))
            {
                keysDown.Add(key);
                // As in the engine, Backspace types '\b' into inputString.
                if (key == KeyCode.Backspace)
                {
                    typed += "\b";
                }
            }
            else if (!held && keysHeld.Remove(key))
            {
                keysUp.Add(key);
            }
        }

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        public static bool anyKey
        {
            get { return keysHeld.Count > 0 || buttonHeld[0] || buttonHeld[1] || buttonHeld[2]; }
        }

        public static string inputString
        {
            get { return typed; }
        }

        public static bool GetMouseButton(int button)
        {
            return buttonHeld[button];
        }

        public static bool GetMouseButtonDown(int button)
        {
            return buttonDown[button];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return buttonUp[button];
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }
    }
}
