// Stand-in for Unity's GameObject (UnityEngine): named node of the scene with a Transform, components, tag, layer and active flag.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        Transform trans;
        bool selfActive = true;
        internal bool placeholder;      // stands for editor-made content (see Host.CreatePlaceholder)
        internal bool isAsset;          // a loaded prefab: not in the scene, no lifecycle
        internal bool dontDestroyOnLoad;
        string tagName = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, bool asset, bool isPlaceholder)
        {
            this.name = name;
            isAsset = asset;
            placeholder = isPlaceholder;
            trans = new Transform();
            trans.gameObject = this;
            components.Add(trans);
            if (!asset) Host.AddRoot(this);
        }

        public Transform transform { get { return trans; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any integer is stored here, while Unity reports an error for a layer outside the range 0
        /// to 31.
        /// </summary>
        public int layer { get; set; }
        /// <summary>
        /// Any string is accepted as a tag here, while Unity reports an error for a tag that is not
        /// defined in the project.
        /// </summary>
        public string tag { get { return tagName; } set { tagName = value ?? "Untagged"; } }
        /// <summary>
        /// This only compares the two strings, while Unity also reports an error when the tag is
        /// not defined.
        /// </summary>
        public bool CompareTag(string tag) { return tagName == tag; }

        // Active flags
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset) return false;
                for (var t = trans; t != null; t = t.parent)
                    if (!t.gameObject.selfActive) return false;
                return true;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            Host.ChangeActivation(this, () => selfActive = value);
        }
        public void SetActiveRecursively(bool state)
        {
            Host.ChangeActivation(this, () => { foreach (var t in trans.Subtree()) t.gameObject.selfActive = state; });
        }
        internal void SetActiveQuiet(bool value) { selfActive = value; }

        // Components
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className)
        {
            var type = Host.FindComponentType(className);
            if (type == null) { Debug.LogError("AddComponent asking for \"" + className + "\" which is not a component class"); return null; }
            return AddComponent(type);
        }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return trans;
            if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract)
            {
                Debug.LogError("AddComponent: " + componentType + " can't be added");
                return null;
            }
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var rt in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (rt != null && Lookup(rt) == null) AddComponent(rt);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (placeholder) Placeholders.FillFields(c);
            c.OnAttached();
            if (c is MonoBehaviour mb) Host.Sync(mb);
            return c;
        }
        internal void AttachClone(Component c) { c.gameObject = this; components.Add(c); c.OnAttached(); }

        static bool Match(Component c, Type type) { return !c.destroyed && type.IsInstanceOfType(c); }

        internal Component Lookup(Type type) { return components.FirstOrDefault(c => Match(c, type)); }
        public Component GetComponent(Type type)
        {
            var c = Lookup(type);
            // This differs from Unity, which returns null when the component is absent: on a
            // placeholder object, a missing component that Placeholders.CanAdd allows is created
            // and attached.
            if (c == null && placeholder && Placeholders.CanAdd(type)) c = AddComponent(type);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(string type)
        {
            var c = components.FirstOrDefault(x => !x.destroyed && (x.GetType().Name == type || x.GetType().FullName == type));
            if (c == null && placeholder)
            {
                var t = Host.FindComponentType(type);
                if (t != null && Placeholders.CanAdd(t)) c = AddComponent(t);
            }
            return c;
        }
        public Component[] GetComponents(Type type) { return components.Where(c => Match(c, type)).ToArray(); }
        public T[] GetComponents<T>() { return components.Where(c => Match(c, typeof(T))).Cast<T>().ToArray(); }

        public Component GetComponentInChildren(Type type)
        {
            foreach (var t in trans.Subtree())
            {
                if (!t.gameObject.activeInHierarchy && !(isAsset && !t.gameObject.destroyed)) continue;
                var c = t.gameObject.Lookup(type);
                if (c != null) return c;
            }
            // editor-made content: the component the code expects is there
            if (placeholder && Placeholders.CanAdd(type)) return AddComponent(type);
            return null;
        }
        public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var list = new List<Component>();
            foreach (var t in trans.Subtree())
            {
                var go = t.gameObject;
                if (!includeInactive && !go.activeInHierarchy && !isAsset) continue;
                list.AddRange(go.components.Where(c => Match(c, type)));
            }
            return list.ToArray();
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray(); }

        // Component shortcuts (Unity 4)
        // a model made in the editor has its Animation (as GetComponent gives it)
        public Animation animation { get { return (placeholder ? GetComponent(typeof(Animation)) : Lookup(typeof(Animation))) as Animation; } }
        public Collider collider { get { return Lookup(typeof(Collider)) as Collider; } }
        public Camera camera { get { return Lookup(typeof(Camera)) as Camera; } }
        public Renderer renderer { get { return Lookup(typeof(Renderer)) as Renderer; } }
        public AudioSource audio { get { return Lookup(typeof(AudioSource)) as AudioSource; } }
        public Light light { get { return Lookup(typeof(Light)) as Light; } }
        public ParticleSystem particleSystem { get { return Lookup(typeof(ParticleSystem)) as ParticleSystem; } }

        // Messages
        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool got = Messages.Send(this, methodName, value);
            if (!got && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, object parameter) { BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool got = false;
            foreach (var t in trans.Subtree().ToList()) got |= Messages.Send(t.gameObject, methodName, parameter);
            if (!got && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool got = false;
            for (var t = trans; t != null; t = t.parent) got |= Messages.Send(t.gameObject, methodName, value);
            if (!got && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessageUpwards " + methodName + " has no receiver!");
        }

        // Finding
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (name.Contains('/'))
            {
                var parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0) return null;
                string rest = string.Join("/", parts.Skip(1));
                IEnumerable<GameObject> starts = Host.RootList().Where(r => r.name == parts[0]);
                if (!name.StartsWith("/"))
                    starts = starts.Concat(Host.AllLiveObjects().Where(g => g.name == parts[0] && g.transform.parent != null));
                foreach (var s in starts.ToList())
                {
                    if (!s.activeInHierarchy) continue;
                    var t = rest.Length == 0 ? s.transform : s.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Host.AllLiveObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// An undefined tag simply finds nothing here and gives null, while Unity throws for a tag
        /// that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Host.AllLiveObjects().FirstOrDefault(g => g.tagName == tag && g.activeInHierarchy); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.AllLiveObjects().Where(g => g.tagName == tag && g.activeInHierarchy).ToArray(); }
    }
}
