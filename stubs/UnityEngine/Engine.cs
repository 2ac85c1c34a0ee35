// Stand-in for the Unity engine (not rebuilt): the host's control of scenes, frames and input, and the object lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        const double Eps = 1e-6;

        sealed class Scene
        {
            public string Name;
            public Action Build;
        }

        sealed class PendingInvoke
        {
            public MonoBehaviour Target;
            public string Method;
            public double Due;
            public bool Done;
        }

        sealed class Callbacks
        {
            public MethodInfo Awake, OnEnable, Start, Update, OnDisable, OnDestroy;
        }

        static readonly List<Scene> scenes = new List<Scene>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        static readonly Dictionary<Type, Callbacks> callbacks = new Dictionary<Type, Callbacks>();
        static int pendingLoad = -1;
        internal static bool building;
        internal static double now;
        internal static int frame;

        // Exceptions thrown by game code that the engine called (they are also logged as errors).
        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static IEnumerable<GameObject> Objects => objects.ToArray();

        public static void RegisterScene(string name, Action build) => scenes.Add(new Scene { Name = name, Build = build });

        public static void ClearScenes() => scenes.Clear();

        /// <summary>
        /// Marks every object destroyed without calling OnDisable or OnDestroy, which Unity always
        /// calls when it tears objects down.
        /// </summary>
        public static void Reset()
        {
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components)
                    c.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            pendingLoad = -1;
            building = false;
            now = 0;
            frame = 0;
            Time.deltaTime = 0f;
            Input.Clear();
            AndroidJavaObject.Calls.Clear();
            Exceptions.Clear();
            Application.loadedLevel = -1;
            Application.isQuitRequested = false;
        }

        /// <summary>
        /// Each frame runs only Start and Update on behaviours, then invokes, coroutines and queued
        /// destroys; Unity would also call FixedUpdate and LateUpdate every frame.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Input.BeginFrame();
            if (pendingLoad >= 0)
                LoadScene();

            Time.deltaTime = deltaTime;
            now += deltaTime;
            frame++;
            foreach (var go in objects)
                if (go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is Animator a && a.enabled)
                            a.time += deltaTime;

            foreach (var mb in Behaviours())
                if (!mb.started && mb.awoken && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    mb.started = true;
                    if (Call(mb, Lookup(mb).Start) is IEnumerator routine)
                        StartCoroutine(mb, routine);
                }

            foreach (var mb in Behaviours())
                if (mb.started && !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                    Call(mb, Lookup(mb).Update);

            RunInvokes();
            RunCoroutines();
            RunDestroyQueue();
            Input.EndFrame();
        }

        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            double end = now + seconds - Eps;
            while (now < end)
                Frame(deltaTime);
        }

        public static void Tap(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0f);
            Input.pendingMouseDown = true;
        }

        public static void PressKey(KeyCode key) => Input.pendingKeysDown.Add(key);

        public static void ReleaseKey(string name) => Input.pendingKeysUp.Add(name.ToLowerInvariant());

        public static void SendApplicationPause(bool paused)
        {
            foreach (var mb in Behaviours())
            {
                var m = FindMethod(mb.GetType(), "OnApplicationPause", p => p.Length == 1 && p[0].ParameterType == typeof(bool));
                if (m != null && !mb.destroyed)
                    Call(mb, m, new object[] { paused });
            }
        }

        public static void SendApplicationQuit()
        {
            foreach (var mb in Behaviours())
            {
                var m = FindMethod(mb.GetType(), "OnApplicationQuit", p => p.Length == 0);
                if (m != null && !mb.destroyed)
                    Call(mb, m);
            }
        }

        // ---- scenes ----

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.Name == name);

        internal static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].Name : "";

        internal static void RequestLoad(int index, string name)
        {
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            else
                pendingLoad = index;
        }

        static void LoadScene()
        {
            int index = pendingLoad;
            pendingLoad = -1;
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transformRef.parentT == null && !go.dontDestroy)
                    DestroyNow(go);
            Application.loadedLevel = index;
            building = true;
            try
            {
                scenes[index].Build();
            }
            finally
            {
                building = false;
            }
            foreach (var go in objects.ToArray())
                foreach (var c in go.components.ToArray())
                {
                    if (go.destroyed || !go.activeInHierarchy)
                        break;
                    Awaken(c);
                }
        }

        // ---- lifecycle ----

        internal static void Register(GameObject go) => objects.Add(go);

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects)
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb)
                        list.Add(mb);
            return list;
        }

        static Callbacks Lookup(MonoBehaviour mb)
        {
            var type = mb.GetType();
            if (!callbacks.TryGetValue(type, out var cb))
            {
                MethodInfo Get(string name) => FindMethod(type, name, p => p.Length == 0);
                cb = new Callbacks
                {
                    Awake = Get("Awake"), OnEnable = Get("OnEnable"), Start = Get("Start"),
                    Update = Get("Update"), OnDisable = Get("OnDisable"), OnDestroy = Get("OnDestroy")
                };
                callbacks[type] = cb;
            }
            return cb;
        }

        // A method of the game's class (any visibility), searched from the most derived type up.
        internal static MethodInfo FindMethod(Type type, string name, Func<ParameterInfo[], bool> accept)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (var m in t.GetMethods(flags))
                    if (m.Name == name && accept(m.GetParameters()))
                        return m;
            return null;
        }

        internal static object Call(MonoBehaviour target, MethodInfo method, object[] args = null)
        {
            if (method == null)
                return null;
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As in Unity the exception is logged and play goes on, but here it is also kept
                // in Exceptions for the host to check.
                Report(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Report(e);
            }
            return null;
        }

        static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Awaken(Component c)
        {
            if (c.awoken || c.destroyed)
                return;
            c.awoken = true;
            if (c is MonoBehaviour mb)
            {
                var cb = Lookup(mb);
                Call(mb, cb.Awake);
                if (!mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy)
                    Call(mb, cb.OnEnable);
            }
        }

        // root has just become active in the hierarchy.
        internal static void Activated(GameObject root)
        {
            foreach (var go in root.Subtree())
                foreach (var c in go.components.ToArray())
                {
                    if (go.destroyed || !go.activeInHierarchy)
                        break;
                    if (c.destroyed)
                        continue;
                    c.OnBecameActive();
                    if (building)
                        continue;
                    if (!c.awoken)
                        Awaken(c);
                    else if (c is MonoBehaviour mb && mb.enabled)
                        Call(mb, Lookup(mb).OnEnable);
                }
        }

        // These objects were active in the hierarchy and are not any more.
        internal static void Deactivated(List<GameObject> wereActive)
        {
            var owners = new HashSet<GameObject>(wereActive);
            StopCoroutines(co => owners.Contains(co.owner.go));
            foreach (var go in wereActive)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed)
                        Call(mb, Lookup(mb).OnDisable);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
                Call(mb, mb.enabled ? Lookup(mb).OnEnable : Lookup(mb).OnDisable);
        }

        // ---- destruction ----

        internal static void QueueDestroy(Object obj, float delay) => destroyQueue.Add((obj, now + delay));

        static void RunDestroyQueue()
        {
            while (true)
            {
                int i = destroyQueue.FindIndex(e => e.due <= now + Eps);
                if (i < 0)
                    return;
                var obj = destroyQueue[i].obj;
                destroyQueue.RemoveAt(i);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            switch (obj)
            {
                case null:
                    return;
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject instead.");
                    break;
                case Component c:
                    if (c.destroyed)
                        return;
                    if (c is MonoBehaviour mb && mb.awoken)
                    {
                        if (mb.enabled && mb.gameObject.activeInHierarchy)
                            Call(mb, Lookup(mb).OnDisable);
                        Call(mb, Lookup(mb).OnDestroy);
                    }
                    c.destroyed = true;
                    c.go.components.Remove(c);
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }

        static void DestroyGameObject(GameObject root)
        {
            if (root.destroyed || root.destroying)
                return;
            var all = root.Subtree();
            foreach (var go in all)
                go.destroying = true;
            foreach (var go in all.FindAll(g => g.activeInHierarchy))
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && mb.enabled && !mb.destroyed)
                        Call(mb, Lookup(mb).OnDisable);
            foreach (var go in all)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
                        Call(mb, Lookup(mb).OnDestroy);
            var t = root.transformRef;
            t.parentT?.children.Remove(t);
            t.parentT = null;
            foreach (var go in all)
            {
                go.destroyed = true;
                foreach (var c in go.components)
                    c.destroyed = true;
                objects.Remove(go);
            }
        }

        // ---- invokes ----

        internal static void AddInvoke(MonoBehaviour target, string method, float delay) =>
            invokes.Add(new PendingInvoke { Target = target, Method = method, Due = now + delay });

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.Target.destroyed)
                {
                    inv.Done = true;
                    continue;
                }
                if (now < inv.Due - Eps)
                    continue;
                inv.Done = true;
                var m = FindMethod(inv.Target.GetType(), inv.Method, p => p.Length == 0);
                if (m == null)
                    Debug.LogError("Trying to Invoke method: " + inv.Target.GetType().Name + "." + inv.Method + " couldn't be called.");
                else
                    Call(inv.Target, m);
            }
            invokes.RemoveAll(inv => inv.Done);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null)
            {
                Debug.LogError("StartCoroutine: the routine is null.");
                return null;
            }
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match)
        {
            foreach (var co in coroutines)
                if (match(co))
                    co.done = true;
        }

        // Runs the coroutine up to its next yield and notes what it waits for.
        static void Step(Coroutine co)
        {
            if (co.done)
                return;
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                co.done = true;
                Report(e);
                return;
            }
            if (co.done)
                return;
            if (!more)
            {
                co.done = true;
                foreach (var waiter in co.waiters.ToArray())
                    if (!waiter.done && waiter.waitingFor == co)
                    {
                        waiter.waitingFor = null;
                        Step(waiter);
                    }
                return;
            }
            object yielded = co.routine.Current;
            co.readyFrame = frame + 1;
            co.readyTime = 0;
            // Only WaitForSeconds, nested routines and Coroutine objects get their own timing; any
            // other yielded object, null included, resumes on the next frame whatever its type,
            // while Unity gives some yield instructions, such as WaitForEndOfFrame, a timing of
            // their own.
            if (yielded is WaitForSeconds wait)
                co.readyTime = now + wait.seconds;
            else if (yielded is IEnumerator nested)
                yielded = StartCoroutine(co.owner, nested);
            if (yielded is Coroutine child && child != co && !child.done)
            {
                co.waitingFor = child;
                child.waiters.Add(co);
            }
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done)
                    continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.waitingFor != null || frame < co.readyFrame || now < co.readyTime - Eps)
                    continue;
                Step(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        // ---- messages ----

        internal static void SendMessage(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            if (!go.destroyed && go.activeInHierarchy)
                foreach (var c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed)
                        continue;
                    var m = FindMethod(mb.GetType(), name, p => p.Length == (hasValue ? 1 : 0))
                            ?? FindMethod(mb.GetType(), name, p => p.Length <= 1);
                    if (m == null)
                        continue;
                    received = true;
                    var result = Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                    if (result is IEnumerator routine)
                        StartCoroutine(mb, routine);
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }
    }
}
