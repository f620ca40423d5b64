/*
 * Keeps an in-memory list of log messages and draws it as an immediate-mode GUI panel along the
 * bottom of the screen. Messages arrive either through the static Log methods or through Unity's
 * application log callback, and both paths go through AddMessage, which drops them unless the
 * build is a debug build or regular builds are allowed. The static properties forward to the
 * single instance's fields, and OnGUI reads those fields each frame to decide what to draw.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugConsole : AutoSingletonBehaviour<DebugConsole> {

    List<LogMessage> _messages = new List<LogMessage>();
    /// <summary>
    /// Cap on stored messages: adding the 1000th entry makes the count 1000, which exceeds 999, so
    /// the oldest entry at index 0 is removed and the count returns to 999.
    /// </summary>
    private const int kMaxMessages = 999;

    bool _visible = false;
    bool _showMessages = true;
    bool _showErrors = true;
    public static bool ShowErrors
    {
        get { return instance._showErrors; }
        set { instance._showErrors = value; }
    }
    public static bool ShowLogs
    {
        get { return instance._showMessages; }
        set { instance._showMessages = value; }
    }
    public static bool ShowWarnings
    {
        get { return instance._showWarnings; }
        set { instance._showWarnings = value; }
    }
    public static bool Visible
    {
        get { return instance._visible; }
        set { instance._visible = value;}
    }

    float _height = 300f;
    public static float Height
    {
        get { return instance._height; }
        set { instance._height = value; }
    }

    bool _allowInRegularBuilds = false;
    bool _captureLogs = true;

    /// <summary>
    /// Inverse view of _allowInRegularBuilds. The setter re-runs CaptureLogs with the current
    /// capture flag, so allowing regular builds can register the callback that was skipped earlier.
    /// Setting it back to true does not unregister an existing callback, but AddMessage still
    /// rejects the messages.
    /// </summary>
    public static bool DebugBuildsOnly
    {
        get { return !instance._allowInRegularBuilds; }
        set {
            instance._allowInRegularBuilds = !value;
            instance.CaptureLogs(instance._captureLogs);
        }
    }

    /// <summary>
    /// Setting false unregisters the callback at once. Setting true registers it only if it is not
    /// already registered and the build check passes.
    /// </summary>
    public static bool CaptureAllLogs
    {
        get { return instance._captureLogs; }
        set
        {
            instance._captureLogs = value;
            instance.CaptureLogs(value);
        }
    }

    #region Display static methods

    public static void Log(string message)
    {
        AutoSingletonBehaviour<DebugConsole>.instance.AddMessage(message, null, LogType.Log);
    }

    public static void LogError(string message)
    {
        instance.AddMessage(message, null, LogType.Error);
    }

    public static void LogException(string message)
    {
        instance.AddMessage(message, null, LogType.Exception);
    }

    public static void LogWarning(string message)
    {
        instance.AddMessage(message, null, LogType.Warning);
    }
    public static void Clear()
    {
        instance._messages.Clear();
    }

    #endregion

    #region Unity Methods

    public override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        // Passes true regardless of the CaptureAllLogs flag, which starts as true.
        CaptureLogs(true);
    }

    #endregion

    /// <summary>
    /// Stored by value in the list, so any change to a stored entry must be written back by index,
    /// as OnGUI does for expanded.
    /// </summary>
    private struct LogMessage
    {
        public string message;
        public LogType logType;
        public string stack;
        public bool expanded;

        public LogMessage(string m, string s, LogType t)
        {
            message = m;
            logType = t;
            stack = s;
            expanded = false;
        }
    }

    #region Handle Log Capture

    private void AddMessage(string message, string stack, LogType type)
    {
        // Same gate as OnGUI and CaptureLogs: outside debug builds nothing is stored unless
        // regular builds are allowed.
        if (!Debug.isDebugBuild && ! AutoSingletonBehaviour<DebugConsole>.instance._allowInRegularBuilds) { return; }

        _messages.Add(new LogMessage(message, stack, type));
        // An infinite y is clamped by the scroll view on the next draw, which leaves it scrolled
        // to the newest message.
        _scrollPosition.y = Mathf.Infinity;
        if (_messages.Count > kMaxMessages)
        {
            _messages.RemoveAt(0);
        }
    }

    #endregion

    #region Log Callback Methods

    bool _logCallbackRegistered = false;
    bool _showWarnings = false;

    /// <summary>
    /// _logCallbackRegistered stops repeated calls with true from registering again. A call with
    /// false passes null to clear the handler.
    /// </summary>
    void CaptureLogs(bool capture)
    {
        if (capture)
        {
            if (!_logCallbackRegistered)
            {
                if (Debug.isDebugBuild || _allowInRegularBuilds)
                {
                    Application.RegisterLogCallback(LogCallback);
                    _logCallbackRegistered = true;
                }
            }
        }
        else
        {
            Application.RegisterLogCallback(null);
            _logCallbackRegistered = false;
        }
    }

    /// <summary>
    /// Unity supplies the stack trace here, so captured entries get the expandable stack row. The
    /// static Log methods pass null and never get one.
    /// </summary>
    private void LogCallback(string log, string trace, LogType type)
    {
        AddMessage(log, trace, type);
    }

    #endregion

    Vector2 _scrollPosition;
    bool _minimized = false;
    void OnGUI()
    {
        if (!Debug.isDebugBuild && !AutoSingletonBehaviour<DebugConsole>.instance._allowInRegularBuilds) { return; }
        if (!_visible) { return; }

        if (_minimized)
        {
            if (GUI.Button(new Rect(Screen.width - 110, Screen.height - 24, 108, 22), "Debug Console"))
            {
                _minimized = false;
            }
            return;
        }

        // The button strip sits just above the message box. With a 720 pixel screen and _height
        // 300 it starts at y 395, while the box starts at y 420.
        GUILayout.BeginArea(new Rect(Screen.width - 105, (Screen.height - _height - 25), 100, 22));
        GUILayout.BeginHorizontal();

        if (GUILayout.Button("Clear"))
        {
            Clear();
        }
        if (GUILayout.Button("_"))
        {
            _minimized = true;
        }

        if (GUILayout.Button("x"))
        {
            _visible = false;
        }
        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        Rect txtarea = new Rect(5f, Screen.height - _height, Screen.width - 10, _height - 5f);
        GUI.Box(txtarea, string.Empty);
        GUILayout.BeginArea(txtarea);

        _scrollPosition = GUILayout.BeginScrollView(_scrollPosition,
            GUILayout.Width(Screen.width - 10), GUILayout.Height(_height - 5f));

        for (int i = 0; i < _messages.Count; i++)
        {
            LogMessage m = _messages[i];
            // Warnings have their own filter. Error, Exception and any other type fall to the red
            // branch under ShowErrors.
            if (m.logType == LogType.Log)
            {
                if (!_showMessages) { continue; }
                GUI.contentColor = Color.white;
            }
            else if (m.logType == LogType.Warning)
            {
                if (!_showWarnings) { continue; }
                GUI.contentColor = Color.yellow;
            }
            else
            {
                if (!_showErrors) { continue; }
                GUI.contentColor = Color.red;
            }

            if (!string.IsNullOrEmpty(m.stack))
            {
                GUILayout.BeginHorizontal();
                // Toggles the local copy m, then stores it back into the list so the state
                // survives to the next frame.
                if (GUILayout.Button(m.expanded ? "-" : "+", GUILayout.Width(20)))
                {
                    m.expanded = !m.expanded;
                    _messages[i] = m;
                }
                GUILayout.Label(m.message);

                GUILayout.EndHorizontal();

                if (m.expanded)
                {
                    GUI.contentColor = Color.white;
                    GUILayout.BeginHorizontal();
                    GUILayout.Space(40);
                    GUILayout.Label(m.stack);
                    GUILayout.EndHorizontal();
                }
            }
            else
            {
                GUILayout.Label(m.message);
            }

        }

        GUILayout.EndScrollView();
        GUILayout.EndArea();
    }

}
