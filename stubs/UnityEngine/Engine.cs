// Stand-in for the Unity engine (UnityEngine): the frame loop, scene loading and the host controls.
// Unity is the host that runs the game's scripts; it cannot run here, so this plain stand-in runs
// them as the engine would. Engine is the part the Unity player plays (used by example/ and tests/).
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the game's scripts frame by frame in place of the Unity player, with all of its state
    /// held in shared static fields. Components register here as they are created and get Awake at
    /// once, or are held back while a scene builds so that the whole scene wakes together. Step
    /// then drives Start, FixedUpdate with physics, Update, coroutines and LateUpdate in turn. Each
    /// frame ends with the queued destroys and any pending level load. Script methods are found by
    /// reflection and cached by type, name and argument count. Reset empties every list, including
    /// the registered scenes.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> everything = new List<Object>();
        internal static List<Component> pendingAwake;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static Dictionary<string, KeyValuePair<int, System.Action>> scenes = new Dictionary<string, KeyValuePair<int, System.Action>>();
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static string pendingLevel;
        static bool inFrame;
        static bool loadedOnce;

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Registers the builder of a scene; its index is the order of registration.</summary>
        public static void AddScene(string name, System.Action build)
        {
            int index = scenes.ContainsKey(name) ? scenes[name].Key : scenes.Count;
            scenes[name] = new KeyValuePair<int, System.Action>(index, build);
        }

        /// <summary>Empty world, prefs, input, time and resources.</summary>
        public static void Reset()
        {
            foreach (Object o in everything) o.destroyed = true;
            everything.Clear();
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            scenes.Clear();
            pendingAwake = null;
            pendingLevel = null;
            inFrame = false;
            loadedOnce = false;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Screen.Reset();
            PlayerPrefs.DeleteAll();
            Physics.Reset();
            Resources.Reset();
            Application.loadedLevelName = "";
            Application.loadedLevel = -1;
        }

        /// <summary>One frame: Start, FixedUpdate and physics, Update, coroutines, LateUpdate, then
        /// end-of-frame destroys and a pending level load.</summary>
        public static void Step(float seconds = 0.02f)
        {
            inFrame = true;
            Time.Advance(seconds);
            foreach (MonoBehaviour b in Live())
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                IEnumerator routine = Call(b, "Start", null) as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            // FixedUpdate and the physics step run exactly once per Step whenever timeScale is
            // above zero, whatever the step length. Unity instead runs them zero or more times per
            // frame to keep a fixed timestep.
            if (Time.timeScale > 0)
            {
                Phase("FixedUpdate");
                Physics.Simulate();
            }
            Phase("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.lastFrame != Time.frameCount && Time.time >= c.resumeTime) Advance(c);
            }
            Phase("LateUpdate");
            inFrame = false;
            EndOfFrame();
        }

        static void Phase(string method)
        {
            foreach (MonoBehaviour b in Live())
                if (b.started && Runs(b)) Call(b, method, null);
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void EndOfFrame()
        {
            foreach (KeyValuePair<Object, float> entry in destroyQueue.ToArray())
            {
                if (entry.Value > Time.time) continue;
                destroyQueue.Remove(entry);
                DestroyNow(entry.Key);
            }
            inFrame = true;
            while (pendingLevel != null)
            {
                string name = pendingLevel;
                pendingLevel = null;
                DoLoad(name);
            }
            inFrame = false;
        }

        internal static void Register(Component c)
        {
            everything.Add(c);
            if (c.gameObject.isPrefab) return;
            if (pendingAwake != null) pendingAwake.Add(c);
            else if (c.gameObject.activeInHierarchy) Awake(c);
        }

        internal static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (c is MonoBehaviour) Call(c, "Awake", null);
        }

        internal static void AwakeHierarchy(GameObject go)
        {
            if (go.isPrefab || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (pendingAwake != null) pendingAwake.Add(c);
                else Awake(c);
            foreach (Transform child in go.transform.children.ToArray()) AwakeHierarchy(child.gameObject);
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.transform.SetParentRaw(null);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy", null);
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void LoadLevel(string name)
        {
            pendingLevel = name;
            if (!inFrame) EndOfFrame();
        }

        static void DoLoad(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.persistent) DestroyNow(go);
            KeyValuePair<int, System.Action> scene;
            bool known = scenes.TryGetValue(name, out scene);
            Application.loadedLevelName = name;
            Application.loadedLevel = known ? scene.Key : -1;
            List<Component> built = pendingAwake = new List<Component>();
            if (known) scene.Value();
            pendingAwake = null;
            foreach (Component c in built)
                if (!c.destroyed && c.gameObject.activeInHierarchy) Awake(c);
            // As in Unity, the first scene the player starts with gets no OnLevelWasLoaded.
            if (loadedOnce)
                foreach (MonoBehaviour b in Live())
                    if (Runs(b) && !destroyQueue.Exists(e => e.Key == b.gameObject)) Call(b, "OnLevelWasLoaded", Application.loadedLevel);
            loadedOnce = true;
        }

        internal static void Advance(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (System.Exception e) { Debug.LogError(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            // Only WaitForSeconds delays a coroutine in this stub. Any other yielded value, a
            // nested Coroutine included, resumes it on the next frame, whereas Unity waits for a
            // yielded Coroutine to finish first.
            c.resumeTime = wait != null ? Time.time + wait.seconds : 0f;
        }

        /// <summary>Calls a script method by name as Unity does (private ones too); a method with no
        /// parameter is called without the value. An exception is logged and play goes on.</summary>
        internal static object Call(object target, string method, object arg)
        {
            System.Type type = target.GetType();
            int wanted = arg == null ? 0 : 1;
            string key = type.FullName + "." + method + wanted;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (System.Type t = type; t != null && found == null; t = t.BaseType)
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == method && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == wanted)) found = m;
                methods[key] = found;
            }
            if (found == null) return null;
            try { return found.Invoke(target, found.GetParameters().Length == 0 ? null : new object[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeTime;
        internal int lastFrame;
    }

    [System.AttributeUsage(System.AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : System.Attribute
    {
        internal System.Type[] types;
        public RequireComponent(System.Type type) { types = new[] { type }; }
        public RequireComponent(System.Type type, System.Type type2) { types = new[] { type, type2 }; }
    }

    public sealed class ExecuteInEditMode : System.Attribute { }

    public sealed class SerializeField : System.Attribute { }

    public sealed class AddComponentMenu : System.Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum Space { World, Self }
}
