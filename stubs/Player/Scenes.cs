// The host's part (see README): which root objects each scene holds when it loads. Scenes themselves are not written;
// a component whose class is not in the game yet is left out, so a scene may be empty until its root class exists.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Scenes
{
    public static bool demo;

    // Scene name -> objects (name, component class names), in the order they are created.
    static readonly Dictionary<string, (string name, string[] components)[]> table = new Dictionary<string, (string, string[])[]>
    {
        ["StartupScene"] = new[]
        {
            ("Main Camera", new[] { "Camera", "MainCameraAttach" }),
            ("InfoCarrier", new[] { "InfoCarrier" }),
            ("DebugConsole", new[] { "DebugConsole" }),
            ("PlayPanel", new[] { "StartupPlayPanel" }),
            ("ChooseProfilePanel", new[] { "StartupChooseProfilePanel" }),
            ("DeleteProfilePanel", new[] { "StartupDeleteProfilePanel" }),
            ("StartupManager", new[] { "StartupManager" }),
        },
        ["KingdomScene"] = new[]
        {
            ("Main Camera", new[] { "Camera", "MainCameraAttach" }),
            ("KingdomManager", new[] { "KingdomManager" }),
        },
        ["GameplayScene"] = new[]
        {
            ("Main Camera", new[] { "Camera", "MainCameraAttach" }),
            ("GameManager", new[] { "GameManager" }),
        },
        ["UpsellScene"] = new[]
        {
            ("Main Camera", new[] { "Camera", "MainCameraAttach" }),
            ("UpsellManager", new[] { "UpsellManager" }),
        },
    };

    static Type Find(string className)
    {
        return Type.GetType("UnityEngine." + className + ", UnityEngine") ?? Type.GetType(className + ", Game");
    }

    public static void Build(string scene)
    {
        Console.WriteLine("scene: " + scene);
        if (!table.TryGetValue(scene, out var objects))
        {
            Console.WriteLine("warning: no scene named " + scene);
            return;
        }
        foreach (var (name, components) in objects)
        {
            // An object found by name from another scene (kept by DontDestroyOnLoad) is not made twice.
            if (GameObject.Find(name) != null)
            {
                continue;
            }
            GameObject go = new GameObject(name);
            if (name == "Main Camera")
            {
                // The dungeon's camera frames the grid (0..20 by 0..20) with the HUD to its right.
                go.transform.position = scene == "GameplayScene" ? new Vector3(14f, 10f, -10f) : new Vector3(0f, 0f, -10f);
            }
            // The kingdom's camera frames its 27 by 20 town (the size of its click blocker), from (0, 0).
            if (name == "Main Camera" && scene == "KingdomScene")
            {
                go.transform.position = new Vector3(13.5f, 10f, -10f);
            }
            foreach (string className in components)
            {
                Type type = Find(demo && className == "KingdomManager" ? "KingdomManager_demo" : className);
                if (type != null)
                {
                    go.AddComponent(type);
                }
                if (type == typeof(Camera) && scene == "KingdomScene")
                {
                    go.GetComponent<Camera>().orthographicSize = 10f;
                }
            }
            if (name == "Main Camera" && scene == "GameplayScene")
            {
                go.GetComponent<Camera>().orthographicSize = 10f;
            }
        }
    }
}
