// Stand-in for the Unity engine (not rebuilt): GameObject (components, activity, lookup by name and tag, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformRef;
        internal bool activeSelfField = true;
        internal bool dontDestroy;
        internal bool destroying;

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when a tag that is not defined in the
        /// project is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public GameObject(string name) : this(name, Type.EmptyTypes)
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = Array.Exists(components, t => typeof(RectTransform).IsAssignableFrom(t));
            transformRef = rect ? new RectTransform() : new Transform();
            transformRef.awoken = true;
            Attach(transformRef);
            Engine.Register(this);
            foreach (var t in components)
                AddComponent(t);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public Transform transform => transformRef;
        public bool activeSelf => activeSelfField;

        public bool activeInHierarchy
        {
            get
            {
                for (var t = transformRef; t != null; t = t.parentT)
                    if (!t.go.activeSelfField)
                        return false;
                return true;
            }
        }

        public Collider2D collider2D => GetComponent<Collider2D>();
        public Animation animation => GetComponent<Animation>();

        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed)
                return;
            if (value)
            {
                activeSelfField = true;
                if (activeInHierarchy)
                    Engine.Activated(this);
            }
            else
            {
                var wasActive = activeInHierarchy ? ActiveSubtree() : null;
                activeSelfField = false;
                if (wasActive != null)
                    Engine.Deactivated(wasActive);
            }
        }

        // This object and all below it, parents before children.
        internal List<GameObject> Subtree()
        {
            var list = new List<GameObject>();
            void Walk(Transform t)
            {
                list.Add(t.go);
                foreach (var child in t.children)
                    Walk(child);
            }
            Walk(transformRef);
            return list;
        }

        internal List<GameObject> ActiveSubtree() => Subtree().FindAll(g => g.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (typeof(RectTransform).IsAssignableFrom(type) && !(transformRef is RectTransform))
                    UseRectTransform();
                return transformRef;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (!Engine.building && activeInHierarchy)
                Engine.Awaken(c);
            return c;
        }

        void UseRectTransform()
        {
            var old = transformRef;
            var rt = new RectTransform { localPosition = old.localPosition, localScale = old.localScale, rotation = old.rotation };
            rt.parentT = old.parentT;
            if (old.parentT != null)
                old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            rt.children.AddRange(old.children);
            foreach (var child in rt.children)
                child.parentT = rt;
            rt.go = this;
            rt.awoken = true;
            components[components.IndexOf(old)] = rt;
            transformRef = rt;
            old.destroyed = true;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed)
                    return t;
            return default;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t && !c.destroyed)
                    list.Add(t);
            return list.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            foreach (var go in Subtree())
                if (includeInactive || go.activeInHierarchy)
                    list.AddRange(go.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) =>
            Engine.SendMessage(this, methodName, null, false, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, object value) =>
            Engine.SendMessage(this, methodName, value, true, SendMessageOptions.RequireReceiver);

        public void SendMessage(string methodName, SendMessageOptions options) =>
            Engine.SendMessage(this, methodName, null, false, options);
        // By name, or by a path "a/b/c" (a leading '/' means a root object); active objects only.
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            bool rooted = name.StartsWith("/");
            string[] parts = (rooted ? name.Substring(1) : name).Split('/');
            foreach (var go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy)
                    continue;
                var t = go.transformRef;
                bool match = true;
                for (int i = parts.Length - 1; i >= 0 && match; i--)
                {
                    match = t != null && t.go.name == parts[i];
                    if (match && i > 0)
                        t = t.parentT;
                }
                if (match && (!rooted || t.parentT == null))
                    return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that no object carries, defined or not, gives an empty array here and null from
        /// FindWithTag, while Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (var go in Engine.objects)
                if (!go.destroyed && go.tag == tag && go.activeInHierarchy)
                    list.Add(go);
            return list.ToArray();
        }

        public static GameObject FindWithTag(string tag)
        {
            var found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }
    }
}
