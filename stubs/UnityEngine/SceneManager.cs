// Stand-in for Unity's player loop and scene loading (UnityEngine.SceneManagement.SceneManager): the
// host adds the scenes in build order, each a name and a set-up that creates its objects, and runs
// the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        internal static bool settingUp;
        internal static object pendingLoad;

        public static void AddScene(string name, Action setUp) { scenes.Add(Tuple.Create(name, setUp)); }

        // A new start: no scene, no object, time at zero; PlayerPrefs stay.
        public static void Clear()
        {
            foreach (GameObject o in objects.ToList()) DestroyNow(o);
            scenes.Clear();
            destroyQueue.Clear();
            invokes.Clear();
            pendingLoad = null;
            Time.frameCount = 0;
            Application.isQuitting = false;
            Application.loadedLevelName = null;
            QualitySettings.SetQualityLevel(2);
        }

        // Takes a hierarchy out of the scene: a prefab that Instantiate copies into it.
        public static GameObject MakeAsset(GameObject root)
        {
            objects.Remove(root);
            foreach (Transform child in root.transform.children) MakeAsset(child.gameObject);
            return root;
        }

        // Runs one frame; true when it ended by loading a scene.
        public static bool Frame(params KeyCode[] keys)
        {
            Time.frameCount++;
            Input.pressed = keys;
            foreach (MonoBehaviour b in Live()) if (!b.started && Runs(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Send(b, "Update");
            foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Send(b, "FixedUpdate");
            foreach (var due in invokes.Where(i => i.Item3 <= Time.time + 0.001f).ToList())
            {
                invokes.Remove(due);
                if (due.Item1 == null) continue;
                if (!Send(due.Item1, due.Item2)) Debug.LogError("Trying to Invoke method: " + due.Item1.GetType().Name + "." + due.Item2 + " couldn't be called.");
            }
            foreach (GameObject o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            Input.pressed = new KeyCode[0];
            if (pendingLoad == null) return false;
            Load();
            return true;
        }

        static void Load()
        {
            var scene = pendingLoad is int ? scenes[(int)pendingLoad] : scenes.First(s => s.Item1 == (string)pendingLoad);
            pendingLoad = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) DestroyNow(o);
            Application.loadedLevelName = scene.Item1;
            settingUp = true;
            try { scene.Item2(); } finally { settingUp = false; }
            foreach (GameObject o in objects.ToList()) if (o.activeInHierarchy) foreach (Component c in o.components.ToList()) Wake(c, false);
        }

        static List<MonoBehaviour> Live() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

        static bool Runs(MonoBehaviour b) { return b && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Wake(GameObject root, bool again)
        {
            if (settingUp || !root.activeInHierarchy) return;
            foreach (Component c in root.components.ToList()) Wake(c, again);
            foreach (Transform child in root.transform.children.ToList()) Wake(child.gameObject, again);
        }

        // Awake for a component never woken, then OnEnable; again, OnEnable alone for one woken before.
        internal static void Wake(Component c, bool again)
        {
            var b = c as MonoBehaviour;
            if (!b || !objects.Contains(b.gameObject) || (b.awoken && !again)) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b && b.enabled) Send(b, "OnEnable");
        }

        internal static void DestroyNow(GameObject o)
        {
            if (o.destroyed) return;
            foreach (Transform child in o.transform.children.ToList()) DestroyNow(child.gameObject);
            o.transform.SetParent(null);
            objects.Remove(o);
            o.destroyed = true;
            foreach (Component c in o.components)
            {
                if (c.awoken) Send((MonoBehaviour)c, "OnDestroy");
                c.destroyed = true;
            }
        }

        // Sends a message by name, private methods too; false when the script has no such method. An
        // exception is logged, as Unity does, and the frame goes on.
        static bool Send(MonoBehaviour b, string message)
        {
            for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null); }
                catch (Exception e) { Debug.LogError(e); }
                return true;
            }
            return false;
        }
    }
}
