// Plain stand-in of the Unity engine (see README): the object registry and the frame that the Player runs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static AsyncOperation pendingLoad;
        private static string pendingScene;
        internal static string sceneName = string.Empty;
        internal static Action<string> sceneLoader;
        internal static bool quitRequested;
        private static GameObject mouseOver;
        private static GameObject mouseDownOn;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject go in objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        private static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    break;
                }
            }
            methods[(type, name)] = found;
            return found;
        }

        // Calls a message on a behaviour if it has one; an exception is logged, as the engine does, and the frame goes on.
        internal static void Send(Component c, string message)
        {
            MethodInfo m = Method(c.GetType(), message);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static void Awake(Component c)
        {
            // Awake and OnEnable are sent whatever the behaviour's enabled flag or the object's
            // active state; Unity skips Awake on inactive objects and OnEnable on disabled
            // behaviours.
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
                Send(mb, "OnEnable");
            }
        }

        private static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed)
                    {
                        list.Add(mb);
                    }
                }
            }
            return list;
        }

        // One frame: Start, Update, coroutines, LateUpdate, camera messages, OnGUI, then destruction and scene loads.
        internal static void Frame()
        {
            // No FixedUpdate is sent in this frame, unlike Unity.
            WWW.PaceFrame(Time.step);
            Time.now += Time.step;
            Time.real += Time.step;
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (!mb.started && !mb.destroyed)
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            SendMouseEvents();
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.started)
                {
                    Send(mb, "Update");
                }
            }
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    try
                    {
                        c.Step();
                    }
                    catch (Exception e)
                    {
                        c.finished = true;
                        Debug.LogException(e);
                    }
                }
                mb.coroutines.RemoveAll(c => c.finished);
            }
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                Send(mb, "LateUpdate");
            }
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                if (mb.GetComponent<Camera>() != null)
                {
                    Send(mb, "OnPreCull");
                    Send(mb, "OnPostRender");
                }
            }
            GUI.BeginFrame();
            // OnGUI runs once a frame in this stub; Unity calls it several times a frame, once per
            // GUI event such as layout, repaint and input.
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                Send(mb, "OnGUI");
            }
            GUI.PressedButton = null;
            FlushDestroyed();
            if (pendingScene != null)
            {
                string name = pendingScene;
                AsyncOperation op = pendingLoad;
                pendingScene = null;
                pendingLoad = null;
                LoadNow(name);
                // The operation completes at the end of the frame that asked for it; Unity's
                // asynchronous load can take several frames.
                op.done = true;
            }
        }

        // The OnMouse messages, before Update as the engine sends them: to the behaviours of the nearest active collider
        // under the mouse (the camera looks along +z), and of the one the left button went down on.
        private static void SendMouseEvents()
        {
            GameObject hit = null;
            Camera cam = Camera.main;
            if (cam != null)
            {
                Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
                float nearest = float.MaxValue;
                foreach (GameObject go in objects)
                {
                    Collider c = go.GetComponent<Collider>();
                    if (c == null || !c.enabled || !go.activeInHierarchy)
                    {
                        continue;
                    }
                    Bounds b = c.bounds;
                    Vector3 min = b.center - b.extents;
                    Vector3 max = b.center + b.extents;
                    // Only each object's first collider is tested, on x and y of its box, and the
                    // smallest min.z wins; Unity casts a ray against the colliders' shapes.
                    if (p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && min.z < nearest)
                    {
                        hit = go;
                        nearest = min.z;
                    }
                }
            }
            if (mouseOver != hit)
            {
                if (mouseOver != null && !mouseOver.destroyed)
                {
                    SendAll(mouseOver, "OnMouseExit");
                }
                mouseOver = hit;
                if (hit != null)
                {
                    SendAll(hit, "OnMouseEnter");
                }
            }
            if (hit != null)
            {
                SendAll(hit, "OnMouseOver");
            }
            if (Input.GetMouseButtonDown(0) && hit != null)
            {
                mouseDownOn = hit;
                SendAll(hit, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0) && mouseDownOn != null && !mouseDownOn.destroyed)
            {
                SendAll(mouseDownOn, "OnMouseDrag");
            }
            if (Input.GetMouseButtonUp(0) && mouseDownOn != null)
            {
                GameObject down = mouseDownOn;
                mouseDownOn = null;
                if (!down.destroyed)
                {
                    SendAll(down, "OnMouseUp");
                    if (down == hit)
                    {
                        SendAll(down, "OnMouseUpAsButton");
                    }
                }
            }
        }

        private static void SendAll(GameObject go, string message)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed)
                {
                    Send(mb, message);
                }
            }
        }

        internal static void QueueDestroy(Object obj)
        {
            destroyQueue.Add(obj);
        }

        private static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] queue = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in queue)
                {
                    if (obj is GameObject go)
                    {
                        DestroyNow(go);
                    }
                    else if (obj is Component c && !(c is Transform) && !c.destroyed)
                    {
                        if (c is MonoBehaviour mb && mb.awoken)
                        {
                            Send(mb, "OnDestroy");
                        }
                        c.destroyed = true;
                        c.gameObject.components.Remove(c);
                    }
                    else
                    {
                        // A Transform ends up here and is only flagged destroyed; Unity refuses to
                        // destroy a Transform and logs an error.
                        obj.destroyed = true;
                    }
                }
            }
        }

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            foreach (Component c in go.components.ToArray())
            {
                // Only OnDestroy is sent; Unity sends OnDisable first to enabled behaviours.
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    Send(mb, "OnDestroy");
                }
                c.destroyed = true;
            }
            go.destroyed = true;
            go.transform.parentTransform?.children.Remove(go.transform);
            objects.Remove(go);
        }

        internal static AsyncOperation RequestLoad(string name)
        {
            pendingScene = name;
            pendingLoad = new AsyncOperation();
            return pendingLoad;
        }

        // Everything not kept by DontDestroyOnLoad goes, then the Player builds the scene's objects.
        internal static void LoadNow(string name)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parentTransform == null && !go.keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            sceneName = name;
            sceneLoader?.Invoke(name);
        }

        internal static void RequestQuit()
        {
            Application.quitCancelled = false;
            foreach (MonoBehaviour mb in LiveBehaviours())
            {
                Send(mb, "OnApplicationQuit");
            }
            if (!Application.quitCancelled)
            {
                // As the engine does, the preferences are written when the player quits.
                PlayerPrefs.Save();
                quitRequested = true;
            }
        }

        // Instantiate: a copy of the hierarchy, its components' fields copied, references inside it pointed at the copies.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            List<Component> copies = new List<Component>();
            GameObject copy = CloneTree(original, parent, map, copies);
            copy.name = original.name + "(Clone)";
            foreach (Component c in copies)
            {
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        // Only fields that hold a mapped object directly are redirected, so
                        // references inside lists or arrays still point into the original; Unity
                        // redirects those too.
                        if (value != null && map.TryGetValue(value, out object mapped))
                        {
                            f.SetValue(c, mapped);
                        }
                    }
                }
            }
            foreach (Component c in copies)
            {
                Awake(c);
            }
            return copy;
        }

        private static GameObject CloneTree(GameObject original, Transform parent, Dictionary<object, object> map, List<Component> copies)
        {
            GameObject copy = new GameObject(original.name);
            copy.activeSelfFlag = original.activeSelfFlag;
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                // For a MonoBehaviour the walk stops before Behaviour, so the copy starts enabled;
                // Unity's copy keeps the original's enabled state.
                for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        // Every field is copied as it is, so lists and arrays are shared with the
                        // original, and fields Unity does not serialize keep their values; Unity's
                        // copy takes only serialized fields and gets its own lists.
                        f.SetValue(cc, f.GetValue(c));
                    }
                }
                cc.owner = copy;
                copy.components.Add(cc);
                copies.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform.children)
            {
                CloneTree(child.gameObject, copy.transform, map, copies);
            }
            return copy;
        }
    }
}
