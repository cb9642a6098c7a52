// Stand-in for the Unity player loop: the host registers scenes (in build order) and prefab
// factories, loads the first scene and runs frames. It calls the scripts' Awake, Start,
// FixedUpdate, Update, OnLevelWasLoaded, OnMouseDown and OnDestroy as Unity does, steps
// coroutines on simulated time and carries out deferred Destroy and scene loads at the end of a
// frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour Owner;
            public readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
            public object Waiting;
            public float ResumeAt;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly Dictionary<string, GameObject> templates = new Dictionary<string, GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<GameObject> templateSink;
        static int building;
        static int pendingScene = -1;
        static bool anySceneLoaded;

        /// <summary>Exceptions thrown by the scripts; each is also written out, and the frame goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Raised by Reset, so that plug-in stand-ins drop their singletons.</summary>
        public static event Action Resetting;

        internal static Scene CurrentScene { get; private set; }

        /// <summary>The live scene objects (persistent ones included), in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static void AddPrefab(string path, Func<GameObject> factory) => prefabs[path] = factory;

        public static void LoadScene(string name) => LoadSceneNow(SceneIndex(name));

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        internal static void RequestScene(int index) => pendingScene = index;
        public static void HoldKey(KeyCode key) => held.Add(key);
        internal static bool IsHeld(KeyCode key) => held.Contains(key);

        /// <summary>Forgets everything: objects, scenes, prefabs, time, keys and the loaded PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) MarkDestroyed(g);
            objects.Clear(); scenes.Clear(); prefabs.Clear(); templates.Clear(); routines.Clear();
            doomed.Clear(); held.Clear(); Errors.Clear();
            pendingScene = -1; anySceneLoaded = false; building = 0;
            Time.time = 0;
            SceneManager.ClearHandlers();
            PlayerPrefs.Unload();
            Resetting?.Invoke();
        }

        internal static void Register(GameObject g) => (templateSink ?? objects).Add(g);

        /// <summary>Runs one frame of 0.02 s; the player's input, if any, comes after Start and FixedUpdate, before Update.</summary>
        public static void Frame(Action input = null)
        {
            foreach (var b in LiveBehaviours())
                if (b.enabled && !b.started && b.awoken)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // FixedUpdate runs exactly once per frame here. Unity runs it on its own fixed
            // timestep, zero or several times in a frame.
            foreach (var b in LiveBehaviours()) if (b.started && b.enabled) Run(b, b.fixedUpdate);
            input?.Invoke();
            foreach (var b in LiveBehaviours()) if (b.started && b.enabled) Run(b, b.update);
            foreach (var r in routines.ToArray()) StepRoutine(r);
            Time.time += Time.deltaTime;
            held.Clear();
            foreach (var g in doomed.ToArray()) DestroyNow(g);
            doomed.Clear();
            if (pendingScene >= 0)
            {
                var index = pendingScene;
                pendingScene = -1;
                LoadSceneNow(index);
            }
        }

        /// <summary>A tap: OnMouseDown on the scripts of an active object with an enabled BoxCollider2D.</summary>
        public static void Tap(GameObject g)
        {
            var collider = g.GetComponent<BoxCollider2D>();
            if (!g.activeInHierarchy || collider == null || !collider.enabled) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToArray()) Call(b, "OnMouseDown");
        }

        static IEnumerable<MonoBehaviour> LiveBehaviours() =>
            objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
                .Where(b => !b.destroyed && b.gameObject.activeInHierarchy).Select(Bind);

        static MonoBehaviour Bind(MonoBehaviour b)
        {
            if (!b.bound)
            {
                b.bound = true;
                b.update = Delegate(b, "Update");
                b.fixedUpdate = Delegate(b, "FixedUpdate");
            }
            return b;
        }

        static Action Delegate(MonoBehaviour b, string name)
        {
            var m = Method(b.GetType(), name, 0);
            return m == null ? null : (Action)m.CreateDelegate(typeof(Action), b);
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            return methods[(type, name)] = found;
        }

        static void Call(Behaviour b, string name, params object[] args)
        {
            var m = Method(b.GetType(), name, args.Length);
            if (m == null) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Run(MonoBehaviour b, Action step)
        {
            if (step == null) return;
            try { step(); }
            catch (Exception e) { Report(e); }
        }

        // As Unity's console does, the exception is logged and the frame goes on.
        static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine($"Exception: {e.GetType().Name}: {e.Message} (in {e.TargetSite?.DeclaringType?.Name}.{e.TargetSite?.Name})");
        }

        /// <summary>Awake, in hierarchy order, for the behaviours below root that are active for the first time.</summary>
        internal static void Awaken(GameObject root)
        {
            if (building > 0 || root.destroyed || !root.activeInHierarchy || !objects.Contains(HierarchyRoot(root))) return;
            foreach (var b in root.Hierarchy(false).SelectMany(g => g.components.OfType<Behaviour>()).ToArray())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
        }

        static GameObject HierarchyRoot(GameObject g)
        {
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            return g;
        }

        static void LoadSceneNow(int index)
        {
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.persistent).ToArray()) DestroyNow(g);
            CurrentScene = new Scene(scenes[index].name);
            var first = !anySceneLoaded;
            anySceneLoaded = true;
            building++;
            try { scenes[index].build(); }
            finally { building--; }
            foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) Awaken(g);
            // The first scene loaded raises neither OnLevelWasLoaded nor sceneLoaded. Unity also
            // skips OnLevelWasLoaded for it, but it does raise sceneLoaded for handlers added in
            // Awake or OnEnable.
            if (first) return;
            foreach (var b in objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()))
                if (!b.destroyed) Call(b, "OnLevelWasLoaded", index);
            try { SceneManager.RaiseSceneLoaded(CurrentScene); }
            catch (Exception e) { Report(e); }
        }

        internal static GameObject LoadPrefab(string path)
        {
            if (templates.TryGetValue(path, out var template)) return template;
            if (!prefabs.TryGetValue(path, out var factory)) return null;
            var previous = templateSink;
            templateSink = new List<GameObject>();
            building++;
            try { template = factory(); }
            finally { building--; templateSink = previous; }
            template.name = Path.GetFileName(path);
            template.active = false;
            template.prefabPath = path;
            return templates[path] = template;
        }

        internal static IEnumerable<string> PrefabPaths => prefabs.Keys;

        internal static GameObject Instantiate(GameObject original)
        {
            // Only objects that came from Resources.Load of a registered prefab can be
            // instantiated. Unity clones any object or component.
            if (original?.prefabPath == null) throw new NotSupportedException("only prefabs loaded from Resources are instantiated");
            GameObject copy;
            building++;
            // The copy is built fresh by the prefab's factory. Changes made to the loaded
            // template, or to the object passed in, are not carried over, whereas Unity copies the
            // original's current state.
            try { copy = prefabs[original.prefabPath](); }
            finally { building--; }
            copy.name = original.name + "(Clone)";
            copy.active = true;
            Awaken(copy);
            return copy;
        }

        internal static void Destroy(Object obj)
        {
            var g = obj as GameObject ?? (obj as Component)?.gameObject;
            if (g != null && !doomed.Contains(g)) doomed.Add(g);
        }

        internal static void DontDestroyOnLoad(Object obj)
        {
            var g = obj as GameObject ?? ((Component)obj).gameObject;
            g.transform.SetParent(null);
            g.persistent = true;
        }

        static void DestroyNow(GameObject g)
        {
            if (g.destroyed) return;
            g.transform.parent?.children.Remove(g.transform);
            foreach (var d in g.Hierarchy().ToArray()) MarkDestroyed(d);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components)
            {
                if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
                c.destroyed = true;
            }
            objects.Remove(g);
        }

        internal static Object FindObjectOfType(Type type) =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>As Unity's serializer does: null List, array and [Serializable] class fields get an empty or new value.</summary>
        internal static void SetSerializedDefaults(Component component)
        {
            for (var t = component.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    // Only public fields are filled here. Unity's serializer also gives defaults
                    // to private fields marked SerializeField.
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(component) != null) continue;
                    var ft = f.FieldType;
                    if (ft.IsArray) f.SetValue(component, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(component, Activator.CreateInstance(ft));
                    else if (ft.IsClass && !ft.IsGenericType && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft) && !typeof(System.Delegate).IsAssignableFrom(ft)
                             && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(component, Activator.CreateInstance(ft));
                }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Routine { Owner = owner };
            r.Stack.Push(routine);
            if (Advance(r)) routines.Add(r);
            return new Coroutine();
        }

        static void StepRoutine(Routine r)
        {
            if (r.Owner.destroyed || !r.Owner.gameObject.activeInHierarchy) { routines.Remove(r); return; }
            var ready = r.Waiting switch
            {
                WaitForSeconds _ => Time.time >= r.ResumeAt - 1e-4f,
                WaitUntil w => w.predicate(),
                _ => true,
            };
            if (ready && !Advance(r)) routines.Remove(r);
        }

        // Runs the routine to its next wait; false when it has finished.
        static bool Advance(Routine r)
        {
            while (r.Stack.Count > 0)
            {
                bool moved;
                try { moved = r.Stack.Peek().MoveNext(); }
                catch (Exception e) { Report(e); return false; }
                if (!moved) { r.Stack.Pop(); continue; }
                var current = r.Stack.Peek().Current;
                if (current is IEnumerator nested) { r.Stack.Push(nested); continue; }
                // A yielded WWW resumes the routine at once, with no download. In Unity the
                // routine waits until the request has finished.
                if (current is WWW) continue;
                r.Waiting = current;
                if (current is WaitForSeconds w) r.ResumeAt = Time.time + w.seconds;
                return true;
            }
            return false;
        }
    }

    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }
}
