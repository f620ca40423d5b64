// Plain stand-in of the Unity engine (see README): immediate-mode GUI; draws nothing, records each frame's labels and buttons.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        // This frame's record: "label: TEXT" for labels and boxes, "button: TEXT" for buttons.
        internal static readonly List<string> FrameLines = new List<string>();

        // The text of the button the Player presses this frame, or null.
        internal static string PressedButton { get; set; }

        // Open layout groups (areas, horizontals, scroll views), innermost on top.
        private static readonly Stack<string> groups = new Stack<string>();

        public static Color contentColor { get; set; } = Color.white;

        // Called by the Player at the start of each OnGUI pass.
        internal static void BeginFrame()
        {
            FrameLines.Clear();
            groups.Clear();
            contentColor = Color.white;
        }

        public static void Box(Rect position, string text)
        {
            Record("label", text);
        }

        public static bool Button(Rect position, string text)
        {
            return Press(text);
        }

        internal static void Record(string kind, string text)
        {
            FrameLines.Add(kind + ": " + text);
        }

        internal static bool Press(string text)
        {
            Record("button", text);
            return PressedButton != null && PressedButton == text;
        }

        internal static void Open(string group)
        {
            groups.Push(group);
        }

        internal static void Close(string group)
        {
            if (groups.Count == 0 || groups.Peek() != group)
            {
                throw new InvalidOperationException("GUILayout: End of " + group + " without a matching Begin");
            }
            groups.Pop();
        }
    }
}
