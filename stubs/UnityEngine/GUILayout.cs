// Plain stand-in of the Unity engine (see README): automatic GUI layout; nothing is laid out, labels and buttons are recorded by GUI.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption("width", width);
        public static GUILayoutOption Height(float height) => new GUILayoutOption("height", height);

        public static void BeginArea(Rect screenRect) => GUI.Open("area");
        public static void EndArea() => GUI.Close("area");
        public static void BeginHorizontal(params GUILayoutOption[] options) => GUI.Open("horizontal");
        public static void EndHorizontal() => GUI.Close("horizontal");
        public static void EndScrollView() => GUI.Close("scroll view");

        // Nothing is drawn, so the content never outgrows the view and the position stays as given.
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            GUI.Open("scroll view");
            return scrollPosition;
        }

        // Nothing is laid out, so a gap leaves no trace in the record.
        public static void Space(float pixels)
        {
        }

        public static void Label(string text, params GUILayoutOption[] options) => GUI.Record("label", text);
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Press(text);
    }
}
