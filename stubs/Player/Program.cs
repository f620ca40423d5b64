// The host's part (see README): the engine's player. It loads StartupScene, runs frames and reads commands
// from a script file or standard input, one a line, printing what the game logs.
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        TextReader input = Console.In;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--script" && i + 1 < args.Length)
            {
                input = new StreamReader(args[++i]);
            }
            // The demo build starts in its kingdom, whose root is KingdomManager_demo.
            if (args[i] == "--demo")
            {
                Scenes.demo = true;
            }
        }
        Engine.sceneLoader = Scenes.Build;
        Engine.LoadNow(Scenes.demo ? "KingdomScene" : "StartupScene");
        string line;
        while ((line = input.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#"))
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (!Run(line))
            {
                return 0;
            }
        }
        return 0;
    }

    // Runs a frame and ends the input that belonged to it; false once the game has quit.
    static bool Frame()
    {
        Engine.Frame();
        Input.EndFrame();
        return !Engine.quitRequested;
    }

    static bool Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            if (!Frame())
            {
                return false;
            }
        }
        return true;
    }

    static bool Click(float x, float y)
    {
        Input.mouse = new Vector3(x, y, 0f);
        Input.SetButton(0, true);
        if (!Frame())
        {
            return false;
        }
        Input.SetButton(0, false);
        return Frame();
    }

    static bool Run(string line)
    {
        string[] parts = line.Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
        string[] nums = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (parts[0])
        {
            case "frames":
                return Frames(int.Parse(arg));
            case "mouse":
                Input.mouse = new Vector3(float.Parse(nums[0]), float.Parse(nums[1]), 0f);
                return true;
            case "down":
            case "up":
                Input.SetButton(0, parts[0] == "down");
                return Frame();
            case "rdown":
            case "rup":
                Input.SetButton(1, parts[0] == "rdown");
                return Frame();
            case "click":
                return Click(float.Parse(nums[0]), float.Parse(nums[1]));
            case "key":
                KeyCode key = Enum.Parse<KeyCode>(arg, true);
                Input.SetKey(key, true);
                if (!Frame())
                {
                    return false;
                }
                Input.SetKey(key, false);
                return Frame();
            case "hold":
            case "release":
                Input.SetKey(Enum.Parse<KeyCode>(arg, true), parts[0] == "hold");
                return Frame();
            case "type":
                Input.typed = arg;
                return Frame();
            case "gui":
                GUI.PressedButton = arg;
                return Frame();
            case "clickon":
            {
                Vector3? screen = ScreenPoint(arg);
                if (screen == null)
                {
                    Console.WriteLine("not found: " + arg);
                    return true;
                }
                return Click(screen.Value.x, screen.Value.y);
            }
            case "find":
            {
                GameObject go = GameObject.Find(arg);
                Vector3? screen = ScreenPoint(arg);
                Console.WriteLine(go == null ? "not found: " + arg : "found: " + arg + " world " + go.transform.position + " screen " + screen);
                return true;
            }
            case "dump":
                Dump();
                return true;
            case "prefs":
                foreach (var pair in PlayerPrefs.Dump())
                {
                    Console.WriteLine("pref: " + pair.Key + " = " + pair.Value);
                }
                return true;
            case "quit":
                Engine.RequestQuit();
                // A game that cancels the quit gets a few frames to finish before the Player ends anyway.
                for (int i = 0; i < 300 && !Engine.quitRequested; i++)
                {
                    Frame();
                }
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                return true;
        }
    }

    // The centre of the object's collider (or renderer, or position) on the screen.
    static Vector3? ScreenPoint(string name)
    {
        GameObject go = GameObject.Find(name);
        Camera cam = Camera.main;
        if (go == null || cam == null)
        {
            return null;
        }
        Vector3 world = go.transform.position;
        if (go.GetComponent<Collider>() != null)
        {
            world = go.GetComponent<Collider>().bounds.center;
        }
        else if (go.GetComponent<Renderer>() != null)
        {
            world = go.GetComponent<Renderer>().bounds.center;
        }
        return cam.WorldToScreenPoint(world);
    }

    static void Dump()
    {
        foreach (GameObject go in Engine.objects.ToArray())
        {
            if (go.transform.parent == null && go.activeInHierarchy)
            {
                Dump(go.transform, 0);
            }
        }
        foreach (string gui in GUI.FrameLines)
        {
            Console.WriteLine("gui " + gui);
        }
    }

    static void Dump(Transform t, int depth)
    {
        GameObject go = t.gameObject;
        if (!go.activeSelf)
        {
            return;
        }
        string line = new string(' ', depth * 2) + go.name + " " + t.position;
        foreach (Component c in go.components)
        {
            string text = TextOf(c);
            if (!string.IsNullOrEmpty(text))
            {
                line += " \"" + text.Replace("\n", "\\n") + "\"";
            }
        }
        Console.WriteLine(line);
        foreach (Transform child in t.children.ToArray())
        {
            Dump(child, depth + 1);
        }
    }

    // The text any text-showing component holds (TextMeshBase and the like): its string Text or text property.
    static string TextOf(Component c)
    {
        foreach (string member in new[] { "Text", "text" })
        {
            PropertyInfo p = c.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public);
            if (p != null && p.PropertyType == typeof(string) && p.GetIndexParameters().Length == 0)
            {
                try
                {
                    return (string)p.GetValue(c);
                }
                catch (TargetInvocationException)
                {
                    return null;
                }
            }
        }
        return null;
    }
}
