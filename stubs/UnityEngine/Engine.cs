// Stand-in for the Unity engine's player loop. Not part of Unity's API: this is what the host
// (example/) and the tests drive. It keeps the scene's objects, sends the life-cycle messages by
// reflection, runs frames on a simulated clock, loads the scenes the host registered and hands out
// the resources it registered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame moves the clock by this fixed step, so 30 frames make one second of unscaled
        /// time. Unity measures the real time each frame took instead.
        /// </summary>
        public const float FrameTime = 1f / 30f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, double due)> destroyQueue = new List<(Object, double)>();
        internal static List<AsyncOperation> asyncOps = new List<AsyncOperation>();
        internal static bool buildingPrefab;
        static int building;
        static List<Component> pending = new List<Component>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pendingLoad = -1;
        internal static long frame;
        internal static int loadedLevel = -1;

        /// <summary>Exceptions the game threw in a message or coroutine, logged as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Every line the game logged.</summary>
        public static readonly List<string> Log = new List<string>();
        public static bool QuitRequested { get; internal set; }
        public static string LoadedScene => loadedLevel < 0 ? null : scenes[loadedLevel].name;

        // ---- the host's side ----
        /// <summary>Forgets every object, scene, resource and setting: a fresh engine.</summary>
        public static void Reset(string prefsPath)
        {
            foreach (var g in objects.ToArray()) if (g && g.transform.parent == null) DestroyNow(g);
            objects.Clear(); destroyQueue.Clear(); asyncOps.Clear(); pending.Clear(); scenes.Clear(); resources.Clear();
            Errors.Clear(); Log.Clear();
            building = 0; buildingPrefab = false; pendingLoad = -1; loadedLevel = -1; frame = 0; QuitRequested = false;
            Time.Reset(); Input.Clear(); Random.rng = new System.Random(1);
            Screen.width = 1280; Screen.height = 720;
            Physics2D.contacts.Clear();
            PlayerPrefs.Open(prefsPath);
        }
        /// <summary>The player quits: OnApplicationQuit to every behaviour, every object destroyed, the prefs saved.</summary>
        public static void Shutdown()
        {
            foreach (var b in Behaviours()) Send(b, "OnApplicationQuit", null);
            foreach (var g in objects.ToArray()) if (g && g.transform.parent == null) DestroyNow(g);
            PlayerPrefs.Save();
        }
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static void AddResource(string path, Object asset) => resources[path] = asset;
        /// <summary>Builds a prefab: kept outside the scene, never awoken nor updated.</summary>
        public static GameObject Prefab(string path, Func<GameObject> build)
        {
            bool was = buildingPrefab;
            buildingPrefab = true;
            try { var go = build(); AddResource(path, go); return go; } finally { buildingPrefab = was; }
        }
        /// <summary>Runs a builder as a scene is built: every Awake waits until it is done.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); } finally { building--; }
            if (building == 0) Flush();
        }
        /// <summary>Loads the scene at once, as the end of a frame would.</summary>
        public static void LoadScene(string name)
        {
            int i = SceneIndex(name);
            if (i < 0) throw new ArgumentException("No scene " + name);
            LoadNow(i);
        }
        public static void RunFrames(int n) { for (int i = 0; i < n && !QuitRequested; i++) Frame(); }
        /// <summary>Runs frames for that much unscaled time.</summary>
        public static void Wait(float seconds) => RunFrames(Math.Max(1, (int)Math.Round(seconds / FrameTime)));
        public static void SetTouches(params Touch[] touches) => Input.frameTouches = touches;
        public static void SetMouse(Vector3 position, bool held) { Input.mouse = position; Input.mouseHeld = held; }
        public static void PressKey(KeyCode key) => Input.keysDown.Add(key);
        /// <summary>A click as NGUI sends it: OnClick to the object, which a disabled collider does not take.</summary>
        public static void Click(GameObject go)
        {
            Collider c = go.GetComponent<Collider>();
            Collider2D c2 = go.GetComponent<Collider2D>();
            if ((c == null || c.enabled) && (c2 == null || c2.enabled)) go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
        }
        public static IEnumerable<GameObject> Objects => objects.Where(g => g && g.activeInHierarchy).ToList();

        // ---- the frame ----
        public static void Frame()
        {
            frame++;
            Time.Advance();
            for (int pass = 0; pass < 10; pass++)
            {
                var toStart = Behaviours().Where(b => b.Running && !b.started).ToList();
                if (toStart.Count == 0) break;
                foreach (var b in toStart) if (b.Running && !b.started) { b.started = true; Send(b, "Start", null); }
            }
            // FixedUpdate and then the 2D physics step each run exactly once a frame, on the
            // frame's step. Unity runs them zero or more times a frame, at its own fixed timestep.
            Each("FixedUpdate");
            Physics2D.Step();
            Each("Update");
            RunCoroutines(false);
            foreach (var b in Behaviours())
            {
                if (!b.Running || b.invokes.Count == 0) continue;
                foreach (var inv in b.invokes.ToArray())
                {
                    if (Time.timeDouble < inv.due - 1e-6 || !b.invokes.Contains(inv)) continue;
                    b.invokes.Remove(inv);
                    if (inv.repeat >= 0) b.invokes.Add((inv.name, inv.due + Math.Max(inv.repeat, FrameTime), inv.repeat));
                    Send(b, inv.name, null);
                }
            }
            Each("LateUpdate");
            RunCoroutines(true);
            foreach (var d in destroyQueue.ToArray())
                if (Time.timeDouble >= d.due - 1e-6) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            if (pendingLoad >= 0) { int i = pendingLoad; pendingLoad = -1; LoadNow(i); }
            else foreach (var op in asyncOps.ToArray())
            {
                // A load from LoadLevelAsync climbs by a fixed 0.45 a frame. It reaches 0.9 after
                // two frames and, if activation is allowed, the scene loads on the third; Unity's
                // progress follows the real loading work. At most one such load finishes in a
                // frame, and none advance on a frame that ran a pending LoadLevel.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.45f);
                else if (op.allowSceneActivation)
                {
                    asyncOps.Remove(op);
                    LoadNow(op.scene);
                    op.progress = 1; op.isDone = true;
                    break;
                }
            }
            Input.keysDown.Clear();
            PlayerPrefs.SaveIfDirty();
        }

        // As in Unity, a coroutine runs on while its component is disabled (deactivating the object stops it).
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var b in Behaviours())
                if (b.coroutines.Count > 0)
                    foreach (var c in b.coroutines.ToArray())
                        if (b.gameObject.activeInHierarchy && c.Ready(endOfFrame)) c.Advance();
        }

        static void Each(string message)
        {
            foreach (var b in Behaviours()) if (b.Running && b.started) Send(b, message, null);
        }

        internal static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in objects.ToArray())
                foreach (var c in g.components) if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
            return list;
        }

        // ---- scenes ----
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        internal static string SceneName(int i) => i >= 0 && i < scenes.Count ? scenes[i].name : null;
        internal static void RequestLoad(int index) => pendingLoad = index;
        static void LoadNow(int index)
        {
            foreach (var g in objects.ToArray())
                if (g && g.transform.parent == null && !g.kept) DestroyNow(g);
            destroyQueue.RemoveAll(d => !d.obj);
            loadedLevel = index;
            Build(scenes[index].build);
        }

        internal static Object Resource(string path, Type type)
        {
            if (resources.TryGetValue(path, out var found) && found) return found;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            Object made;
            // Unity's Resources.Load gives null for a missing asset, but here a path the host
            // never registered gets a blank placeholder, built and cached under that path. A
            // component type yields a prefab holding a fresh component of that type, and a Texture
            // request yields a Texture2D.
            if (type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type))
                made = Prefab(path, () =>
                {
                    var go = new GameObject(name);
                    if (typeof(Component).IsAssignableFrom(type) && type != typeof(Transform)) go.AddComponent(type);
                    return go;
                });
            else if (type == typeof(Sprite)) made = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
            else made = (Object)Activator.CreateInstance(type == typeof(Texture) ? typeof(Texture2D) : type, true);
            made.name = name;
            resources[path] = made;
            return made;
        }

        // ---- life cycle ----
        internal static void Created(Component c)
        {
            if (c.gameObject.isPrefab) return;
            if (building > 0) pending.Add(c); else Awaken(c);
        }
        static void Flush()
        {
            var list = pending;
            pending = new List<Component>();
            foreach (var c in list) Awaken(c);
        }
        static void Awaken(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.awoken = true;
                Send(mb, "Awake", null);
                Refresh(mb);
            }
        }
        internal static void Refresh(GameObject g)
        {
            if (g.isPrefab || building > 0) return;
            foreach (var c in g.GetComponentsInChildren<MonoBehaviour>(true))
                if (!c.awoken) Awaken(c); else Refresh(c);
        }
        internal static void Refresh(MonoBehaviour mb)
        {
            if (!mb.awoken || building > 0) return;
            bool run = mb.Running;
            if (run == mb.onEnabled) return;
            mb.onEnabled = run;
            if (!run && !mb.gameObject.activeInHierarchy) mb.StopAllCoroutines();
            Send(mb, run ? "OnEnable" : "OnDisable", null);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                g.active = false;  // as in Unity, an object is deactivated before its parts get OnDestroy
                foreach (var ch in g.transform.children.ToArray()) DestroyNow(ch.gameObject);
                foreach (var c in g.components.ToArray()) if (!(c is Transform)) DestroyNow(c);
                g.destroyed = true;
                g.transform.destroyed = true;
                objects.Remove(g);
                g.transform.parentT?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component"); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.onEnabled) { mb.onEnabled = false; Send(mb, "OnDisable", null); }
                    mb.StopAllCoroutines();
                    mb.invokes.Clear();
                    if (mb.awoken) Send(mb, "OnDestroy", null);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // ---- messages ----
        /// <summary>Calls the named method of the behaviour, if it has one; true when it has.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                var ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e) mb.StartCoroutine(e);
            }
            catch (Exception e) { Report(e); }
            return true;
        }
        static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            return methods[(type, name)] = found;
        }
        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors.Add(e);
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        // ---- Instantiate ----
        internal static Object Copy(Object original, (Vector3 pos, Quaternion rot)? pose)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var clone = (Object)RuntimeHelpers.GetUninitializedObject(original.GetType());
                foreach (var f in Fields(original.GetType(), true)) f.SetValue(clone, f.GetValue(original));
                clone.name = original.name;
                return clone;
            }
            var map = new Dictionary<object, object>();
            GameObject root = null;
            building++;
            try
            {
                root = CloneTree(src, null, map);
                root.name = src.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component s && !(s is Transform))
                    {
                        CopyFields(s, pair.Value, map);
                        if (s is Behaviour b) ((Behaviour)pair.Value).isEnabled = b.isEnabled;
                    }
                if (pose.HasValue) { root.transform.position = pose.Value.pos; root.transform.rotation = pose.Value.rot; }
                else { root.transform.position = src.transform.position; root.transform.rotation = src.transform.rotation; }
                foreach (var pair in map) if (pair.Value is Component c && !(c is Transform)) pending.Add(c);
            }
            finally { building--; }
            if (building == 0) Flush();
            return original is GameObject ? root : (Object)map[original];
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            map[src] = dst; map[src.transform] = dst.transform;
            dst.transform.localPosition = src.transform.localPosition;
            dst.transform.localRotation = src.transform.localRotation;
            dst.transform.localScale = src.transform.localScale;
            if (parent != null) { dst.transform.parentT = parent; parent.children.Add(dst.transform); }
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = dst;
                dst.components.Add(nc);
                map[c] = nc;
            }
            foreach (var ch in src.transform.children) CloneTree(ch.gameObject, dst.transform, map);
            return dst;
        }
        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Unity copies only serialized fields on Instantiate, but here every field of
                    // a type declared in this stub assembly is copied, private ones too. For other
                    // types only public or SerializeField fields are copied, and any field marked
                    // NonSerialized or readonly is skipped.
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || (f.IsInitOnly && !all)) continue;
                    if (all || t.Assembly == typeof(Engine).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        yield return f;
                }
        }
        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (var f in Fields(src.GetType(), false))
            {
                object v = f.GetValue(src);
                if (CopyValue(v, map, out object nv)) f.SetValue(dst, nv);
            }
        }
        static bool CopyValue(object v, Dictionary<object, object> map, out object result)
        {
            result = v;
            switch (v)
            {
                case null: return true;
                case Object o: result = map.TryGetValue(o, out var m) ? m : o; return true;
                case string _: return true;
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) if (CopyValue(a.GetValue(i), map, out var e)) na.SetValue(e, i);
                    result = na; return true;
                case Delegate d:
                    if (d.GetInvocationList().Length == 1 && d.Target != null && map.TryGetValue(d.Target, out var target))
                        result = Delegate.CreateDelegate(d.GetType(), target, d.Method);
                    return true;
            }
            Type type = v.GetType();
            if (type.IsValueType) return true;
            if (v is IList list && type.IsGenericType)
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var item in list) if (CopyValue(item, map, out var e)) nl.Add(e);
                result = nl; return true;
            }
            if ((type.Attributes & TypeAttributes.Serializable) != 0)
            {
                if (map.TryGetValue(v, out var done)) { result = done; return true; }
                var nv = RuntimeHelpers.GetUninitializedObject(type);
                map[v] = nv;
                CopyFields(v, nv, map);
                result = nv; return true;
            }
            return false;
        }
    }
}
