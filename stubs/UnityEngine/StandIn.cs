// Stand-in for Unity's player loop: the part of the engine that Unity's own program does, driven by
// the example (scenes, prefabs, input) and the tests. Not a Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class StandIn
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static string pendingScene;
        internal static double time;
        const double FrameSeconds = 1.0 / 30;

        /// <summary>The scene loaded last.</summary>
        public static string Scene { get; private set; }
        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by the scripts, which Unity logs and goes on past.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        static StandIn()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsAll<Transform>())
            {
                t.gameObject.asset = true;
                objects.Remove(t.gameObject);
            }
            prefabs[path] = prefab;
        }

        public static string PathOf(GameObject go) => go.Path;

        /// <summary>Every live object's own components, in the order the objects came into being.</summary>
        public static IEnumerable<Component> Components =>
            objects.Where(o => !o.destroyed).SelectMany(o => o.components).Where(c => !c.IsDead).ToList();

        /// <summary>Every component of the object and its descendants, depth first.</summary>
        public static IEnumerable<Component> ComponentsOf(GameObject go) => go.GetComponentsAll<Component>();

        /// <summary>The player presses a key: Input.GetKeyDown is true for it in the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.pending.Add(key);

        /// <summary>The player taps an input field: it has focus at once.</summary>
        public static void Focus(UI.InputField field) { UI.InputField.focused = field; UI.InputField.pendingFocus = null; }

        /// <summary>Ends everything: every object (kept ones too), coroutine, key and setting of a run.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            pendingScene = null;
            Scene = null;
            QuitRequested = false;
            Errors.Clear();
            Input.pending.Clear();
            Input.down.Clear();
            UI.InputField.focused = UI.InputField.pendingFocus = null;
            PlayerPrefs.values.Clear();
            Advertisements.Advertisement.ready = false;
        }

        internal static void FillInspectorFields(MonoBehaviour script)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (field.GetValue(script) != null) continue;
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(script, GameObject.Find(field.Name));
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    field.SetValue(script, GameObject.Find(field.Name).GetComponent(field.FieldType));
            }
        }

        internal static void Call(MonoBehaviour script, string method)
        {
            MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m is null) return;
            try { m.Invoke(script, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        public static void Report(Exception e)
        {
            Errors.Add(e);
            Console.Error.WriteLine("Exception: " + e);
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
            }
            catch (Exception e) { coroutines.Remove(c); Report(e); return; }
            c.waitingOn = c.routine.Current;
            if (c.waitingOn is WaitForSeconds wait) c.resumeAt = time + wait.seconds;
        }

        static bool Ready(Coroutine c)
        {
            switch (c.waitingOn)
            {
                case WWW www: return www.isDone;
                case WaitForSeconds _: return time >= c.resumeAt - 1e-9;
                default: return true;
            }
        }

        static List<MonoBehaviour> Scripts() => Components.OfType<MonoBehaviour>().Where(s => s.enabled).ToList();

        /// <summary>One frame: Start and Update, the coroutines that can go on, then destroys and a scene load.</summary>
        public static void Frame()
        {
            Input.down.UnionWith(Input.pending);
            Input.pending.Clear();
            if (!(UI.InputField.pendingFocus is null)) { UI.InputField.focused = UI.InputField.pendingFocus; UI.InputField.pendingFocus = null; }

            foreach (MonoBehaviour script in Scripts())
            {
                if (script.IsDead) continue;
                if (!script.started) { script.started = true; Call(script, "Start"); }
                Call(script, "Update");
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c)) continue;
                if (c.owner.IsDead) { coroutines.Remove(c); continue; }
                if (Ready(c)) Step(c);
            }
            foreach (GameObject go in destroyQueue.ToArray()) Kill(go);
            destroyQueue.Clear();
            if (pendingScene != null) LoadNow();
            Input.down.Clear();
            time += FrameSeconds;
        }

        static void Kill(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.destroyed = true;
            go.transform.SetParent(null);
            objects.Remove(go);
            coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, go));
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.Where(o => o.transform.parent is null && !o.kept).ToArray()) Kill(go);
            Scene = name;
            if (scenes.TryGetValue(name, out Action build)) build();
            else Report(new ArgumentException("Scene '" + name + "' couldn't be loaded"));
        }

        static bool Busy() =>
            pendingScene != null || destroyQueue.Count > 0 || Input.pending.Count > 0 || !(UI.InputField.pendingFocus is null)
            || Scripts().Any(s => !s.started) || coroutines.Any(Ready);

        /// <summary>Runs frames until nothing is pending: no reply, wait, scene load, destroy or first Start.
        /// A wait moves the stand-in's own clock on instead of holding for real seconds.</summary>
        public static void RunUntilIdle()
        {
            bool settled = false;
            for (int n = 0; n < 100000 && !QuitRequested; n++)
            {
                if (!Busy())
                {
                    // One more frame once all is done, as Unity's frames go on: Update sees the latest state.
                    if (coroutines.Count == 0)
                    {
                        if (settled) return;
                        settled = true;
                        Frame();
                        continue;
                    }
                    Task[] replies = coroutines.Select(c => c.waitingOn).OfType<WWW>().Where(w => !w.isDone).Select(w => w.task).ToArray();
                    if (replies.Length > 0) Task.WaitAny(replies, 20000);
                    else time = Math.Max(time, coroutines.Min(c => c.resumeAt));
                }
                settled = false;
                Frame();
            }
        }
    }
}
