// Stand-in for the Unity engine: objects, components and the frame loop that runs the game's scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// There is no == overload here, so a destroyed object still compares unequal to null, unlike
    /// Unity, where a destroyed object equals null.
    /// </summary>
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static void Destroy(Object obj) { if (obj != null) Host.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var map = new Dictionary<object, object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent);
            foreach (var pair in map)
                if (pair.Value is Component c) FixReferences(c, map);
            if (copy.activeInHierarchy) copy.AwakeTree();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone is shallow, so a list or other reference field that is not
                // remapped below stays shared between original and copy, whereas Unity gives the
                // copy its own copies of serialized fields.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void FixReferences(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
                    else if (value is Object[] array)
                    {
                        var mapped = (Object[])array.Clone();
                        for (int i = 0; i < mapped.Length; i++)
                            if (mapped[i] != null && map.ContainsKey(mapped[i])) mapped[i] = (Object)map[mapped[i]];
                        f.SetValue(c, mapped);
                    }
                    else if (value is Events.UnityEvent e) f.SetValue(c, e.Remap(map));
                }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.objects.Where(g => !g.destroyed && g.activeInHierarchy)
                .SelectMany(g => g.components).OfType<T>().Where(c => !c.destroyed).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept, prefab;
        public Transform transform;
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only Awake runs here, and only once; Unity also calls OnEnable on activation and
        /// OnDisable on deactivation, and this stub calls neither.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy && !prefab && !Host.building) AwakeTree();
        }

        internal void AwakeTree()
        {
            foreach (Component c in components.ToArray()) c.DoAwake();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.activeSelf) child.gameObject.AwakeTree();
        }

        /// <summary>
        /// While a scene is being built, Awake waits until the builder has finished, whereas Unity
        /// calls it inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (prefab) return c;
            if (Host.building) Host.pendingAwake.Add(c);
            else if (activeInHierarchy) c.DoAwake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) =>
            Host.objects.FirstOrDefault(g => !g.destroyed && g.activeInHierarchy && g.name == name);

        /// <summary>
        /// A method that no component has is skipped without a word, while Unity's SendMessage by
        /// default logs an error when no receiver is found.
        /// </summary>
        public void SendMessage(string methodName) => Host.Call(components, methodName);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void DoAwake()
        {
            if (awoken) return;
            awoken = true;
            Host.Message(this, "Awake");
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            if (newParent == null) return;
            newParent.children.Add(this);
            if (newParent.gameObject.prefab) MakePrefab(gameObject);
        }

        internal static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            Host.objects.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => !c.gameObject.destroyed && c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        /// <summary>
        /// Adds the angles as they are, with no wrap into 0 to 360, unlike Unity, whose eulerAngles
        /// come back normalized from a rotation.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Turning this off only keeps Start, Update and LateUpdate from running here; Unity also
        /// calls OnDisable and OnEnable when it changes.
        /// </summary>
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) =>
            Host.invokes.Add((this, methodName, Time.time + time));

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this };
            co.stack.Push(routine);
            Host.coroutines.Add(co);
            Host.Advance(co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine) => Host.coroutines.RemoveAll(c => c.routine == routine);
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    /// <summary>
    /// The host side of the engine stand-in: scene builders, the frame loop and simulated time.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// Every frame lasts exactly this long in game time, while Unity's deltaTime follows the
        /// real frame rate.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public static string sceneName = "";
        public static bool quit;
        static int frameCount;
        internal static bool building, backPressed;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> pendingAwake = new List<Component>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Action> nextFrame = new List<Action>();
        static List<System.Threading.Tasks.Task> requests = new List<System.Threading.Tasks.Task>();
        static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string sceneToLoad;

        /// <summary>Forgets every object and scheduled call, for a fresh start of the game.</summary>
        public static void Reset()
        {
            objects.Clear(); pendingAwake.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear();
            nextFrame.Clear(); requests.Clear(); builders.Clear();
            sceneToLoad = null; sceneName = ""; quit = backPressed = false;
            Time.time = 0;
            Social.Active = null;
        }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }

        /// <summary>A prefab: an object kept out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            Transform.MakePrefab(go);
            return go;
        }

        public static IEnumerable<GameObject> Scene => objects.Where(g => !g.destroyed).ToList();

        public static void PressBack() { backPressed = true; }

        /// <summary>Runs an action at the start of the next frame.</summary>
        public static void Later(Action action) { nextFrame.Add(action); }

        /// <summary>A request in flight; each frame lets it finish before game time moves on.</summary>
        public static void Track(System.Threading.Tasks.Task request) { requests.Add(request); }

        internal static void RequestLoad(string name) { sceneToLoad = name; }

        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToList())
                if (!g.Root().kept) DestroyNow(g);
            sceneName = name;
            building = true;
            if (builders.TryGetValue(name, out Action build)) build();
            building = false;
            var awake = pendingAwake.ToList();
            pendingAwake.Clear();
            foreach (Component c in awake)
                if (!c.gameObject.destroyed && !c.gameObject.prefab && c.gameObject.activeInHierarchy) c.DoAwake();
        }

        static GameObject Root(this GameObject g) => g.transform.parent == null ? g : g.transform.parent.gameObject.Root();

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
                g.transform.SetParent(null);
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        static bool Alive(MonoBehaviour m) => !m.destroyed && m.gameObject.activeInHierarchy && !m.gameObject.prefab;

        /// <summary>Runs game time forward, frame by frame.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - FrameTime / 2;
            do Step(); while (Time.time < end && !quit);
        }

        public static void Step()
        {
            frameCount++;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            var actions = nextFrame.ToList();
            nextFrame.Clear();
            foreach (Action a in actions) a();
            foreach (Behaviour b in Behaviours())
                if (!b.started) { b.started = true; Message(b, "Start"); }
            foreach (Behaviour b in Behaviours()) Message(b, "Update");
            foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Message(inv.owner, inv.method);
            }
            foreach (Coroutine co in coroutines.ToList())
                if (co.waitFor is not WaitForEndOfFrame) Resume(co);
            foreach (Behaviour b in Behaviours()) Message(b, "LateUpdate");
            foreach (Coroutine co in coroutines.ToList())
                if (co.waitFor is WaitForEndOfFrame) Resume(co);
            backPressed = false;
            foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadScene(name);
            }
            foreach (var request in requests.ToList())
                try { request.Wait(3000); } catch (AggregateException) { }
            requests.RemoveAll(r => r.IsCompleted);
            System.Threading.Thread.Sleep(1);
        }

        static List<Behaviour> Behaviours() =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components)
                .OfType<Behaviour>().Where(b => b.enabled && b.awoken && !b.destroyed).ToList();

        static void Resume(Coroutine co)
        {
            if (!coroutines.Contains(co)) return;
            if (!Alive(co.owner)) { coroutines.Remove(co); return; }
            if (co.frame == frameCount && co.waitFor is not WaitForEndOfFrame) return;
            switch (co.waitFor)
            {
                case WaitForSeconds _ when Time.time < co.resumeAt - 0.0001f: return;
                case WWW www when !www.isDone: return;
            }
            Advance(co);
        }

        internal static void Advance(Coroutine co)
        {
            co.frame = frameCount;
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e.ToString()); break; }
                if (!more) { co.stack.Pop(); continue; }
                co.waitFor = top.Current;
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (top.Current is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            coroutines.Remove(co);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static void Message(Component target, string method)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            try { m?.Invoke(target, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
        }

        internal static void Call(IEnumerable<Component> targets, string method)
        {
            foreach (Component c in targets.ToList()) Message(c, method);
        }
    }
}
