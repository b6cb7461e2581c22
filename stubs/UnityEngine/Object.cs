// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): objects that equal null once destroyed, components found by
// type, the life-cycle messages sent by Engine, and Instantiate as a deep copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string ownName;
        public virtual string name { get => ownName; set => ownName = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object x, Object y) => IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);
        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object exists) => !IsNull(exists);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Gives only the name, unlike Unity, where ToString on an object also appends its type in
        /// parentheses, so text built from it differs.
        /// </summary>
        public override string ToString() => name;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (obj) Engine.destroyQueue.Add((obj, Time.time + t)); }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Marks the root of whatever hierarchy the target sits in, so a child keeps its whole
            // tree, unlike Unity, where DontDestroyOnLoad works only on root objects and warns for
            // a child.
            if (go) go.transform.root.gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.objects.ToArray())
            {
                if (!go || !go.activeInHierarchy) continue;
                if (go is T g) found.Add(g);
                foreach (var c in go.components) if (c is T t && !c.destroyed) found.Add(t);
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original) => Engine.Copy(original, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Copy(original, (position, rotation));
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab, kept, active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name) : this(name, true) { }
        public GameObject() : this("New Game Object") { }
        internal GameObject(string name, bool register)
        {
            this.name = name;
            isPrefab = Engine.buildingPrefab;
            components.Add(new Transform { gameObject = this });
            if (!isPrefab && register) Engine.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g && g.activeInHierarchy && g.tag == tag).ToArray();
        /// <summary>Host helper: the active object of that name (or path a/b/c).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (var g in Engine.objects.ToArray())
            {
                if (!g || !g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
                Transform t = g.transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
                if (ok) return g;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Engine.Created(c);
            return c;
        }

        internal Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));
        public T GetComponent<T>() { foreach (var c in components) if (c is T t && !c.destroyed) return t; return default; }
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                list.AddRange(g.GetComponents<T>());
                foreach (var ch in g.transform.children.ToArray()) Walk(ch.gameObject);
            }
            Walk(this);
            return list.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var mb in GetComponents<MonoBehaviour>()) any |= Engine.Send(mb, methodName, value);
            if (!any && options == SendMessageOptions.RequireReceiver)
                Debug.LogError($"SendMessage {methodName} has no receiver!");
        }
        /// <summary>
        /// The options argument is ignored and every receiver is sent DontRequireReceiver, so no
        /// error is logged when nothing answers, unlike Unity, which honours RequireReceiver here.
        /// </summary>
        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            for (Transform t = transform; t != null; t = t.parent)
                t.gameObject.SendMessage(methodName, null, SendMessageOptions.DontRequireReceiver);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.tag == tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => gameObject.SendMessageUpwards(methodName, options);

        public AudioSource audio => GetComponent<AudioSource>();
        public Collider collider => GetComponent<Collider>();
        public Collider2D collider2D => GetComponent<Collider2D>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
        public Renderer renderer => GetComponent<Renderer>();
    }

    public class Behaviour : Component
    {
        internal bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; if (this is MonoBehaviour mb) Engine.Refresh(mb); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<(string name, double due, float repeat)> invokes = new List<(string, double, float)>();
        internal bool Running => !destroyed && enabled && gameObject.activeInHierarchy;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }
        public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; coroutines.Clear(); }
        public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + (double)time, -1));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + (double)time, repeatRate));
        public void CancelInvoke() => invokes.Clear();
        public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.name == methodName);
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running coroutine: a stack of iterators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, atEndOfFrame;
        object waitingFor;
        long resumeFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        internal bool Ready(bool endOfFrame)
        {
            if (done) return false;
            if (atEndOfFrame) return endOfFrame;
            if (endOfFrame) return false;
            switch (waitingFor)
            {
                case Coroutine c: return c.done;
                case AsyncOperation op: return op.isDone;
                default: return Engine.frame >= resumeFrame && Time.timeDouble >= resumeTime - 1e-6;
            }
        }

        internal void Advance()
        {
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Engine.Report(e); done = true; break; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingFor = y;
                atEndOfFrame = y is WaitForEndOfFrame;
                resumeFrame = Engine.frame + 1;
                resumeTime = y is WaitForSeconds w ? Time.timeDouble + w.seconds : 0;
                return;
            }
            owner.coroutines.Remove(this);
        }
    }

    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform root => parentT == null ? this : parentT.root;
        public Transform parent
        {
            get => parentT;
            set
            {
                Vector3 p = position; Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p; rotation = r;
                Engine.Refresh(gameObject);
            }
        }
        /// <summary>Sets the parent keeping the local position (host helper for building scenes).</summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (worldPositionStays) { parent = p; return; }
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            Engine.Refresh(gameObject);
        }

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parentT == null ? Vector3.one : parentT.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }
        public Vector3 position
        {
            get
            {
                if (parentT == null) return localPosition;
                Vector3 s = parentT.lossyScale;
                return parentT.position + parentT.rotation.Rotate(new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z));
            }
            set
            {
                if (parentT == null) { localPosition = value; return; }
                Vector3 s = parentT.lossyScale;
                Vector3 d = Quaternion.Euler(parentT.rotation.eulerAngles * -1f).Rotate(value - parentT.position);
                localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
            }
        }
        public Quaternion rotation
        {
            // World rotation is built by adding Euler angles, which matches Unity's
            // parent.rotation * localRotation only when all turns share one axis, such as z in 2D;
            // rotations about mixed axes give other results than Unity. The setter subtracts the
            // same way.
            get => parentT == null ? localRotation : Quaternion.Euler(parentT.rotation.eulerAngles + localRotation.eulerAngles);
            set => localRotation = parentT == null ? value : Quaternion.Euler(value.eulerAngles - parentT.rotation.eulerAngles);
        }

        public void Translate(Vector3 translation) => position = position + rotation.Rotate(translation);
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public Transform FindChild(string name)
        {
            Transform t = this;
            foreach (var part in name.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
    }
}
