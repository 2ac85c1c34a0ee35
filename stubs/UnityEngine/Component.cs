// Stand-in for the Unity engine (not rebuilt): Component, Behaviour, Transform and RectTransform.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject => go;
        public Transform transform => go?.transformRef;

        public string tag
        {
            get => go.tag;
            set => go.tag = value;
        }

        public Collider2D collider2D => go.GetComponent<Collider2D>();
        public Animation animation => go.GetComponent<Animation>();

        internal override string GetName() => go?.name;
        internal override void SetName(string value)
        {
            if (go is object)
                go.name = value;
        }

        // Called when the object becomes active in the hierarchy (the Animator restarts its state).
        internal virtual void OnBecameActive()
        {
        }

        public T GetComponent<T>() => go.GetComponent<T>();

        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, options);
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                Engine.EnabledChanged(this);
            }
        }
    }

    // Positions add up along the parents; rotation and scale do not.
    public class Transform : Component
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.position + localPosition;
            set => localPosition = parentT == null ? value : value - parentT.position;
        }

        public Transform root
        {
            get
            {
                var t = this;
                while (t.parentT != null)
                    t = t.parentT;
                return t;
            }
        }

        public int childCount => children.Count;

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list here, where Unity
        /// throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, parentT))
                return;
            for (var t = p; t != null; t = t.parentT)
                if (ReferenceEquals(t, this))
                {
                    Debug.LogError("A transform cannot be made a child of itself or of its children.");
                    return;
                }
            bool wasActive = go.activeInHierarchy;
            var before = wasActive ? go.ActiveSubtree() : null;
            var world = position;
            parentT?.children.Remove(this);
            parentT = p;
            p?.children.Add(this);
            // Only the position is kept; with worldPositionStays Unity also adjusts local rotation
            // and scale so the world values stay.
            if (worldPositionStays)
                position = world;
            bool isActive = go.activeInHierarchy;
            if (wasActive && !isActive)
                Engine.Deactivated(before);
            else if (!wasActive && isActive)
                Engine.Activated(go);
        }

        // A child by name or a path "a/b" below this transform (inactive children too).
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t == null)
                    return null;
            }
            return t;
        }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Stored on its own: setting it moves neither position nor localPosition, whereas in Unity
        /// it moves the transform relative to its anchors.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
    }
}
