// Stand-in of the Unity 4 engine: the player loop in virtual time (lifecycle messages, coroutines,
// invokes, destroys, scene loading). The Player registers the scenes and resources and steps the loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame advances virtual time by exactly this step, scaled by timeScale. In Unity,
        /// Time.deltaTime is the measured length of the last frame, so it varies from frame to
        /// frame.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        public const float FixedTime = 0.02f;
        static readonly List<GameObject> all = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<string> buildOrder = new List<string>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<string> log = new List<string>();
        static List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
        static List<AsyncOperation> pendingOps = new List<AsyncOperation>();
        static int loading;
        static float fixedAcc;

        internal static float time, realtime, deltaTime, timeScale = 1;
        internal static int frameCount;
        internal static bool inFixed;
        public static bool QuitRequested { get; set; }
        public static string DataPath { get; private set; }
        public static string LoadedLevelName { get; private set; }
        public static int LoadedLevel { get { return buildOrder.IndexOf(LoadedLevelName); } }
        internal static bool BuildingAsset { get; private set; }

        class InvokeEntry { public MonoBehaviour owner; public string name; public float due, rate; }

        // A fresh engine with its data folder (PlayerPrefs, persistentDataPath); the scenes and resources are registered anew.
        public static void Reset(string dataPath)
        {
            // Only OnDisable and OnDestroy reach the old objects here, with no OnApplicationQuit
            // before them, whereas Unity sends OnApplicationQuit to every game object when the
            // player quits.
            foreach (GameObject g in all.Where(g => !g.destroyed && g.transform.parent == null).ToList()) DestroyNow(g); // the last run ends as a quit does (OnDestroy)
            foreach (GameObject g in all.ToList()) g.destroyed = true;
            all.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); scenes.Clear(); buildOrder.Clear(); resources.Clear(); log.Clear();
            pendingLoads.Clear(); pendingOps.Clear();
            time = realtime = deltaTime = fixedAcc = 0; timeScale = 1; frameCount = 0; QuitRequested = false; LoadedLevelName = "";
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            DataPath = Path.GetFullPath(dataPath);
            Directory.CreateDirectory(DataPath);
            PlayerPrefs.Load();
            Input.Reset();
            GUI.ResetState();
            Physics.Reset();
        }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; buildOrder.Add(name); }

        // Resources: the builder makes the asset (a template outside the scene) when first needed.
        public static void RegisterResource(string name, Object asset) { resources[name] = asset; }
        public static GameObject Prefab(string name, Action<GameObject> build)
        {
            BuildingAsset = true;
            try { GameObject g = new GameObject(name); build(g); resources[name] = g; return g; }
            finally { BuildingAsset = false; }
        }
        internal static Object LoadResource(string name, Type type)
        {
            Object o;
            if (!resources.TryGetValue(name, out o)) return null;
            return type == null || type.IsInstanceOfType(o) ? o : null;
        }

        // ---- log ----
        public static void Log(string line) { lock (log) log.Add(line); }
        public static List<string> TakeLog() { lock (log) { var l = log.ToList(); log.Clear(); return l; } }

        // ---- objects ----
        internal static IEnumerable<GameObject> Live() { return all.Where(g => !g.destroyed).ToList(); }
        public static IEnumerable<GameObject> Objects { get { return Live(); } }
        internal static void Register(GameObject g) { all.Add(g); }

        internal static Type FindType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
            return types[name] = t;
        }

        internal static MethodInfo FindMethod(Type t, string name)
        {
            string key = t.FullName + ":" + name;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type x = t; x != null && m == null && x != typeof(MonoBehaviour); x = x.BaseType)
                m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
            return methods[key] = m;
        }

        static object Invoke(Component c, MethodInfo m, object[] args)
        {
            try { return m.Invoke(c, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return null;
        }
        internal static void LogException(Exception e) { Log("ERROR: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim()); }

        // Calls a 0-argument message on one behaviour; an IEnumerator result starts as a coroutine.
        internal static void Call(Component c, string name)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null || m.GetParameters().Length != 0) return;
            object r = Invoke(c, m, null);
            if (r is IEnumerator && c is MonoBehaviour) StartCoroutine((MonoBehaviour)c, (IEnumerator)r, name);
        }

        internal static bool Send(GameObject go, string name, object value, bool hasArg, SendMessageOptions options)
        {
            bool found = false;
            if (go.activeInHierarchy)
                foreach (Component c in go.components.Where(x => x is MonoBehaviour && !x.destroyed).ToList())
                {
                    MethodInfo m = FindMethod(c.GetType(), name);
                    if (m == null) continue;
                    found = true;
                    ParameterInfo[] ps = m.GetParameters();
                    object[] args = null;
                    if (ps.Length == 1)
                    {
                        Type pt = ps[0].ParameterType;
                        if (!hasArg || (value == null ? pt.IsValueType : !pt.IsInstanceOfType(value)))
                        {
                            Debug.LogError("Failed to call function " + name + " of class " + c.GetType().Name + ": it requires a " + pt.Name + (hasArg ? ", not " + (value == null ? "null" : value.GetType().Name) : "") + ".");
                            continue;
                        }
                        args = new[] { value };
                    }
                    object r = Invoke(c, m, args);
                    if (r is IEnumerator) StartCoroutine((MonoBehaviour)c, (IEnumerator)r, name);
                }
            if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
            return found;
        }

        internal static bool IsAwake(Component c) { return c.awoken; }

        static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (c is AudioSource) ((AudioSource)c).Awoken();
            if (!(c is MonoBehaviour)) return;
            Call(c, "Awake");
            if (((Behaviour)c).enabled && !c.destroyed) Call(c, "OnEnable");
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.isAsset || loading > 0 || !c.gameObject.activeInHierarchy) return;
            Awake(c);
        }

        static IEnumerable<GameObject> Tree(GameObject g) { yield return g; foreach (Transform t in g.transform) foreach (GameObject x in Tree(t.gameObject)) yield return x; }

        static void AwakeTree(GameObject root)
        {
            foreach (GameObject g in Tree(root).Where(x => x.activeInHierarchy).ToList())
                foreach (Component c in g.components.ToList()) Awake(c);
        }

        internal static void ActiveChanged(GameObject g, bool nowActive)
        {
            if (g.isAsset || loading > 0) return;
            if (nowActive)
            {
                var before = Tree(g).Where(x => x.activeInHierarchy).SelectMany(x => x.components).Where(c => c.awoken && c is MonoBehaviour && ((Behaviour)c).enabled).ToList();
                AwakeTree(g);
                foreach (Component c in before) if (!c.destroyed) Call(c, "OnEnable");
            }
            else foreach (GameObject x in Tree(g)) foreach (Component c in x.components.Where(c => c.awoken && c is MonoBehaviour).ToList())
                {
                    if (((Behaviour)c).enabled) Call(c, "OnDisable");
                    StopCoroutines((MonoBehaviour)c, null);
                }
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            // An asset that is neither a GameObject nor a Component is copied shallowly with
            // MemberwiseClone. The copy keeps the original's name, its id field value and any
            // referenced lists or arrays. Unity's Instantiate instead gives a clone whose name
            // ends in "(Clone)".
            if (src == null) return (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(src, null, map);
            copy.name = src.name + "(Clone)";
            copy.activeSelfFlag = src.activeSelfFlag;
            foreach (var pair in map.ToList()) if (pair.Key is Component && !(pair.Key is Transform)) Remap((Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (loading == 0) AwakeTree(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name);
            map[src] = g;
            g.tag = src.tag; g.activeSelfFlag = src.activeSelfFlag;
            Transform t = g.transform;
            t.SetParentLocal(parent);
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            map[src.transform] = t;
            foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                Component n = (Component)memberwise.Invoke(c, null);
                n.gameObject = g; n.awoken = n.started = false;
                if (n is Animation) ((Animation)n).Copied();
                typeof(Object).GetField("id", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(n, NextId());
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform) CopyTree(child.gameObject, t, map);
            return g;
        }
        static int idCounter = 1 << 24;
        static int NextId() { return idCounter++; }

        // Fields that point into the copied tree point into the copy, as Unity's Instantiate does.
        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v == null || f.IsInitOnly) continue;
                    object m;
                    if (v is Object && map.TryGetValue(v, out m)) f.SetValue(c, m);
                    else if (v is Array && !f.FieldType.GetElementType().IsValueType)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) if (a.GetValue(i) != null && map.TryGetValue(a.GetValue(i), out m)) a.SetValue(m, i);
                        f.SetValue(c, a);
                    }
                    else if (v is IList && v.GetType().IsGenericType)
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object o in (IList)v) l.Add(o != null && map.TryGetValue(o, out m) ? m : o);
                        f.SetValue(c, l);
                    }
                    else if (v is Array) f.SetValue(c, ((Array)v).Clone());
                }
        }

        internal static void Destroy(Object o, float delay)
        {
            if (o == null) return;
            destroys.Add(new KeyValuePair<float, Object>(time + delay, o));
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            if (o is Transform) { Debug.LogError("Destroying the transform component is not permitted."); return; }
            if (o is Component)
            {
                Component c = (Component)o;
                if (c.awoken && c is MonoBehaviour) { if (c.gameObject.activeInHierarchy && ((Behaviour)c).enabled) Call(c, "OnDisable"); Call(c, "OnDestroy"); }
                Forget(c);
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            GameObject g = o as GameObject;
            if (g == null) { o.destroyed = true; return; }
            List<GameObject> tree = Tree(g).ToList();
            if (g.activeInHierarchy) foreach (GameObject x in tree) foreach (Component c in x.components.Where(c => c.awoken && c is MonoBehaviour && ((Behaviour)c).enabled).ToList()) Call(c, "OnDisable");
            foreach (GameObject x in tree) foreach (Component c in x.components.Where(c => c.awoken && c is MonoBehaviour).ToList()) Call(c, "OnDestroy");
            foreach (GameObject x in tree) { foreach (Component c in x.components) { Forget(c); c.destroyed = true; } x.destroyed = true; all.Remove(x); }
            g.transform.SetParentLocal(null);
        }

        static void Forget(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null) return;
            StopCoroutines(mb, null);
            invokes.RemoveAll(i => i.owner == mb);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine co = new Coroutine { owner = owner, method = method };
            co.stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); co.done = true; return co; }
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string method)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == owner && (method == null || c.method == method)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        static void Resume(Coroutine co)
        {
            co.waitingOn = null;
            while (!co.done)
            {
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { Finish(co); return; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { LogException(e); Finish(co); return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) co.waitingOn = time + ((WaitForSeconds)y).seconds;
                else co.waitingOn = y ?? (object)frameCount;
                if (y == null || y is int || !(y is YieldInstruction || y is Coroutine || y is WWW)) co.waitingOn = frameCount;
                return;
            }
        }
        static void Finish(Coroutine co) { co.done = true; coroutines.Remove(co); }

        static bool Ready(Coroutine co, string phase)
        {
            object w = co.waitingOn;
            if (w is WaitForFixedUpdate) return phase == "fixed";
            if (w is WaitForEndOfFrame) return phase == "end";
            if (phase != "update") return false;
            if (w is int) return (int)w < frameCount;
            if (w is float) return time >= (float)w;
            if (w is WWW) return ((WWW)w).isDone;
            if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
            if (w is Coroutine) return ((Coroutine)w).done;
            return true;
        }

        static void RunCoroutines(string phase)
        {
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && Ready(co, phase)) Resume(co);
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour owner, string name, float delay, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, name = name, due = time + delay, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name) { invokes.RemoveAll(i => i.owner == owner && (name == null || i.name == name)); }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(e)) continue;
                if (e.owner.destroyed) { invokes.Remove(e); continue; }
                if (e.rate >= 0) e.due += Math.Max(e.rate, FrameTime * 0.5f); else invokes.Remove(e);
                MethodInfo m = FindMethod(e.owner.GetType(), e.name);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called."); continue; }
                if (m.GetParameters().Length == 0) { object r = Invoke(e.owner, m, null); if (r is IEnumerator && e.owner.gameObject.activeInHierarchy) StartCoroutine(e.owner, (IEnumerator)r, e.name); }
            }
        }

        // ---- scenes ----
        internal static void LoadLevel(string name, bool additive, AsyncOperation op)
        {
            if (!scenes.ContainsKey(name)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings."); if (op != null) op.isDone = true; return; }
            if (!additive) pendingLoads.Clear();   // a later full load replaces what this frame asked before
            pendingLoads.Add(new KeyValuePair<string, bool>(name, additive));
            if (op != null) pendingOps.Add(op);
        }
        internal static void LoadLevel(int index, bool additive)
        {
            if (index < 0 || index >= buildOrder.Count) { Debug.LogError("Level " + index + " couldn't be loaded because it has not been added to the build settings."); return; }
            LoadLevel(buildOrder[index], additive, null);
        }

        // Builds a scene now (the start of a run, or a pending load at the end of a frame).
        public static void Load(string name, bool additive = false)
        {
            if (!additive)
            {
                foreach (GameObject g in Live().Where(g => g.transform.parent == null && !g.transform.root.gameObject.keepOnLoad).ToList()) DestroyNow(g);
                coroutines.RemoveAll(c => c.owner.destroyed);
                LoadedLevelName = name;
            }
            HashSet<GameObject> before = new HashSet<GameObject>(all);
            loading++;
            try { scenes[name](); }
            finally { loading--; }
            Log("scene loaded: " + name + (additive ? " (additive)" : ""));
            foreach (GameObject g in all.Where(g => !before.Contains(g) && g.transform.parent == null).ToList()) AwakeTree(g);
            if (!additive) foreach (GameObject g in before.Where(g => !g.destroyed)) Send(g, "OnLevelWasLoaded", LoadedLevel, true, SendMessageOptions.DontRequireReceiver);
        }

        // ---- the frame ----
        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.awoken && !b.destroyed).ToList();
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
        }

        static void RunStarts()
        {
            // One that an earlier Start deactivated waits, as in Unity, until it is active again.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        public static void Step()
        {
            frameCount++;
            // Real time here is a counter that moves one fixed step per frame and ignores
            // timeScale. Unity's Time.realtimeSinceStartup reads the system clock instead.
            realtime += FrameTime;
            deltaTime = FrameTime * timeScale;
            time += deltaTime;
            Input.BeginFrame();
            RunStarts();
            fixedAcc += deltaTime;
            inFixed = true;
            while (fixedAcc >= FixedTime)
            {
                fixedAcc -= FixedTime;
                CallAll("FixedUpdate");
                Physics.Step(FixedTime);
                RunCoroutines("fixed");
            }
            inFixed = false;
            Input.Dispatch();
            CallAll("Update");
            RunInvokes();
            RunCoroutines("update");
            foreach (GameObject g in Live().Where(g => g.activeInHierarchy)) foreach (Component c in g.components.OfType<ITick>().Cast<Component>().ToList()) ((ITick)c).Tick(deltaTime);
            CallAll("LateUpdate");
            GUI.BeginPass();
            // OnGUI is called exactly once per started behaviour each frame. Unity calls OnGUI
            // several times a frame: a layout pass and a repaint pass, plus one call for each
            // input event. GUI code that counts calls or branches on the event type will see a
            // different pattern than in Unity.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started)) if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) { GUI.BeginBehaviour(); Call(b, "OnGUI"); }
            GUI.EndPass();
            RunCoroutines("end");
            foreach (var d in destroys.Where(d => d.Key <= time).ToList()) { destroys.Remove(d); DestroyNow(d.Value); }
            var loads = pendingLoads; pendingLoads = new List<KeyValuePair<string, bool>>();
            foreach (var l in loads) Load(l.Key, l.Value);
            // An asynchronous load is marked done at the end of the frame that queued it, right
            // after its scene is built. Unity loads in the background and can take several frames,
            // with progress rising along the way.
            foreach (AsyncOperation op in pendingOps) op.isDone = true;
            pendingOps.Clear();
            Input.EndFrame();
            PlayerPrefs.Flush();
        }
    }

    // Engine components that move on with time (animations, particles).
    internal interface ITick { void Tick(float dt); }
}
