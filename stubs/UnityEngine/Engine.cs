// Not a Unity type: the stand-in engine's core, driven by the console host and the tests. It keeps the
// scene's objects, calls the lifecycle messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable,
// OnDestroy, OnLevelWasLoaded) by reflection, steps frames, runs deferred destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Set by the host: builds the objects of the named scene; false if it has no such scene.</summary>
        public static Func<string, bool> SceneBuilder;
        /// <summary>Set by the host: OnLevelWasLoaded gets the position of the scene's name here.</summary>
        public static string[] SceneNames = new string[0];

        public static string LoadedLevelName { get; private set; } = "";
        internal static int LoadedLevelIndex = -1;
        // Above zero while a view is read: new GameObjects are prototypes, outside the scene.
        internal static int MakingPrototype;

        private static int _building;
        private static readonly List<Component> _buildQueue = new List<Component>();
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<Component> _components = new List<Component>();
        private static readonly List<Object> _pendingDestroy = new List<Object>();
        private static string _pendingLoad;

        private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<Type, MethodInfo[]> _hooks = new Dictionary<Type, MethodInfo[]>();
        private static readonly Dictionary<string, MethodInfo[]> _messageTargets = new Dictionary<string, MethodInfo[]>();
        private static readonly string[] HookNames = { "Awake", "OnEnable", "Start", "Update", "LateUpdate", "OnDisable", "OnDestroy", "OnLevelWasLoaded" };
        private const int Awake = 0, OnEnable = 1, Start = 2, Update = 3, LateUpdate = 4, OnDisable = 5, OnDestroy = 6, OnLevelWasLoaded = 7;

        /// <summary>The live root objects of the scene, DontDestroyOnLoad ones too.</summary>
        public static IEnumerable<GameObject> Roots => _objects.Where(o => !o._destroyed && o._transform._parent is null).ToList();

        /// <summary>One frame of dt seconds: Start, Update, tweens, animators, LateUpdate, destroys, then a pending load.</summary>
        public static void Step(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            _objects.RemoveAll(o => o._destroyed);
            _components.RemoveAll(c => c._destroyed);

            // Behaviours made by a Start start in this frame too.
            bool any = true;
            for (int round = 0; any && round < 100; round++)
            {
                any = false;
                foreach (Component c in _components.ToArray())
                {
                    if (c._destroyed || !c._running || c._started) continue;
                    c._started = any = true;
                    Call(c, Start, null);
                }
            }

            Component[] frame = _components.Where(c => !c._destroyed && c._started).ToArray();
            foreach (Component c in frame)
                if (c._running && !c._destroyed && !(c is Animator)) Call(c, Update, null);
            try
            {
                Holoville.HOTween.HOTween.Tick(Time.deltaTime, Time.unscaledDeltaTime);
            }
            catch (Exception e)
            {
                Report(e, "HOTween.Tick");
            }
            foreach (Animator a in frame.OfType<Animator>())
            {
                if (!a._running || a._destroyed) continue;
                try
                {
                    a.Tick((a.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * a.speed);
                }
                catch (Exception e)
                {
                    Report(e, "Animator");
                }
            }
            foreach (Component c in frame)
                if (c._running && !c._destroyed) Call(c, LateUpdate, null);

            for (int round = 0; round < 100 && _pendingDestroy.Count > 0; round++)
            {
                Object[] batch = _pendingDestroy.ToArray();
                _pendingDestroy.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
            if (_pendingLoad != null)
            {
                string name = _pendingLoad;
                _pendingLoad = null;
                LoadLevelNow(name);
            }
        }

        /// <summary>Steps frames of 1/60 s for that many seconds.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60.0); i > 0; i--) Step(1f / 60f);
        }

        internal static void RequestLoad(string name) => _pendingLoad = name;

        /// <summary>What Application.LoadLevel does at the end of the frame: destroy the scene (not DontDestroyOnLoad
        /// objects), build the new one, Awake/OnEnable it, then OnLevelWasLoaded(index) on every live MonoBehaviour.</summary>
        public static void LoadLevelNow(string name)
        {
            foreach (GameObject root in Roots)
                if (!root._dontDestroyOnLoad) DestroyNow(root);
            LoadedLevelName = name;
            LoadedLevelIndex = SceneNames == null ? -1 : Array.IndexOf(SceneNames, name);
            bool built = false;
            BeginBuild();
            try
            {
                built = SceneBuilder != null && SceneBuilder(name);
            }
            catch (Exception e)
            {
                Report(e, "building scene " + name);
                built = true;
            }
            finally
            {
                EndBuild();
            }
            if (!built) Debug.LogError("Level '" + name + "' couldn't be loaded: the host has no such scene");
            object[] args = { LoadedLevelIndex };
            foreach (Component c in _components.ToArray())
                if (c is MonoBehaviour && !c._destroyed && c._gameObject.activeInHierarchy) Call(c, OnLevelWasLoaded, args);
        }

        /// <summary>Until EndBuild, new components are not awoken; EndBuild runs Awake/OnEnable in creation order.</summary>
        public static void BeginBuild() => _building++;

        public static void EndBuild()
        {
            if (_building == 0 || --_building > 0) return;
            Component[] queue = _buildQueue.ToArray();
            _buildQueue.Clear();
            foreach (Component c in queue) TryActivate(c);
        }

        internal static void RegisterObject(GameObject go) => _objects.Add(go);
        internal static void RegisterComponent(Component c) => _components.Add(c);

        internal static List<Object> FindLive(Type type)
        {
            if (typeof(GameObject).IsAssignableFrom(type))
                return _objects.Where(o => !o._destroyed && o.activeInHierarchy).ToList<Object>();
            return _components.Where(c => !c._destroyed && type.IsInstanceOfType(c) && c._gameObject.activeInHierarchy).ToList<Object>();
        }

        // Awake if still due, then OnEnable, when the component is in the scene and its object active.
        internal static void TryActivate(Component c)
        {
            GameObject go = c._gameObject;
            if (go is null || !go._inScene || c._destroyed || go._destroyed || c is Transform) return;
            if (_building > 0)
            {
                _buildQueue.Add(c);
                return;
            }
            if (!go.activeInHierarchy) return;
            if (!c._awoken)
            {
                c._awoken = true;
                Call(c, Awake, null);
                if (c._destroyed || !go.activeInHierarchy) return;
            }
            if (c._running) return;
            c._running = true;
            Call(c, OnEnable, null);
        }

        internal static void Deactivate(Component c)
        {
            if (!c._running) return;
            c._running = false;
            Call(c, OnDisable, null);
        }

        // The components of go and of its active descendants, in tree order (all descendants if all).
        private static void CollectTree(GameObject go, bool all, List<Component> into)
        {
            into.AddRange(go._components);
            foreach (Transform child in go._transform._children)
                if (all || child._gameObject._activeSelf) CollectTree(child._gameObject, all, into);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (!go._inScene) return;
            List<Component> comps = new List<Component>();
            CollectTree(go, false, comps);
            foreach (Component c in comps)
                if (nowActive) TryActivate(c); else Deactivate(c);
        }

        internal static void DestroyLater(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed) return;
            GameObject go = obj as GameObject;
            if (!(go is null))
            {
                if (go._pendingDestroy) return;
                go._pendingDestroy = true;
            }
            _pendingDestroy.Add(obj);
        }

        // OnDisable then OnDestroy (for awoken ones) for the object's whole tree, then it is gone.
        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed) return;
            GameObject go = obj as GameObject;
            if (obj is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted: destroy the GameObject " + obj.name);
                return;
            }
            Component comp = obj as Component;
            List<Component> comps = new List<Component>();
            if (!(go is null)) CollectTree(go, true, comps);
            else if (!(comp is null)) comps.Add(comp);
            foreach (Component c in comps) Deactivate(c);
            foreach (Component c in comps)
                if (c._awoken && !c._destroyed) Call(c, OnDestroy, null);
            foreach (Component c in comps)
            {
                c._destroyed = true;
                c._gameObject._destroyed |= !(go is null);
            }
            if (!(go is null)) go._transform.Detach();
            else if (!(comp is null)) comp._gameObject?._components.Remove(comp);
            obj._destroyed = true;
        }

        // The most derived declaration of each hook: invoking it dispatches virtually, so base versions run only through base calls.
        private static void Call(Component c, int hook, object[] args)
        {
            MethodInfo[] hooks;
            Type type = c.GetType();
            if (!_hooks.TryGetValue(type, out hooks))
            {
                hooks = new MethodInfo[HookNames.Length];
                for (int i = 0; i < hooks.Length; i++)
                {
                    Type[] signature = i == OnLevelWasLoaded ? new[] { typeof(int) } : Type.EmptyTypes;
                    for (Type t = type; hooks[i] == null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                        hooks[i] = t.GetMethod(HookNames[i], Declared, null, signature, null);
                }
                _hooks[type] = hooks;
            }
            Invoke(c, hooks[hook], args);
        }

        private static void Invoke(Component c, MethodInfo m, object[] args)
        {
            if (m == null || m.IsAbstract) return;
            try
            {
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e, c.GetType().Name + "." + m.Name);
            }
        }

        /// <summary>Logs an exception as an error: type, message, the top of the stack.</summary>
        internal static void Report(Exception e, string where)
        {
            string text = e.GetType().Name + (where == null ? "" : " in " + where) + ": " + e.Message;
            Exception deepest = e;
            for (; deepest.InnerException != null; deepest = deepest.InnerException)
                text += " ---> " + deepest.InnerException.GetType().Name + ": " + deepest.InnerException.Message;
            string stack = deepest.StackTrace ?? e.StackTrace ?? "";
            foreach (string line in stack.Split('\n').Where(l => !l.Contains("InvokeStub_") && !l.Contains("System.Reflection.")).Take(4))
                text += "\n" + line.TrimEnd('\r');
            Debug.LogError(text);
        }

        // Calls the named method (private too; no parameter, or one taking value) on every component of an active object.
        internal static void SendMessage(GameObject go, string methodName, bool hasArg, object arg)
        {
            if (!go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go._components.ToArray())
            {
                if (c._destroyed) continue;
                MethodInfo[] targets = MessageTargets(c.GetType(), methodName);
                MethodInfo zero = targets[0], one = targets[1];
                Type param = one?.GetParameters()[0].ParameterType;
                if (hasArg && one != null && (arg == null ? !param.IsValueType : param.IsInstanceOfType(arg)))
                    Invoke(c, one, new[] { arg });
                else if (zero != null)
                    Invoke(c, zero, null);
                else if (one != null && !hasArg)
                    Invoke(c, one, new[] { param.IsValueType ? Activator.CreateInstance(param) : null });
                else
                    continue;
                received = true;
            }
            if (!received) Debug.LogWarning("SendMessage " + methodName + " has no receiver on " + go.name);
        }

        private static MethodInfo[] MessageTargets(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + "|" + name;
            MethodInfo[] found;
            if (_messageTargets.TryGetValue(key, out found)) return found;
            found = new MethodInfo[2];
            for (Type t = type; t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && !m.IsGenericMethodDefinition && !m.IsAbstract && n < 2 && found[n] == null) found[n] = m;
                }
            }
            return _messageTargets[key] = found;
        }
    }
}
