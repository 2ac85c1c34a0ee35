// Stand-in for the Unity engine (not rebuilt): the base Object (null-for-destroyed, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get => GetName();
            set => SetName(value);
        }

        internal virtual string GetName() => objectName;
        internal virtual void SetName(string value) => objectName = value;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public override bool Equals(object other) => other is null ? destroyed : other is Object o && this == o;

        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj)
                Engine.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (obj)
                Engine.DestroyNow(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go)
                go.transform.root.gameObject.dontDestroy = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, t =>
            {
                t.position = position;
                t.rotation = rotation;
            });
        }

        // Deep copy of a GameObject hierarchy; references into the copied hierarchy point at the copies.
        static Object Clone(Object original, Action<Transform> place)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source is null)
            {
                // Objects outside a hierarchy, such as assets, get a shallow member copy here that
                // shares every reference-typed field with the original, unlike Unity, which builds
                // the copy through its serializer.
                var copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return copy;
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component, Component)>();
            GameObject root = CloneObject(source, null, map, pairs);
            foreach (var (from, to) in pairs)
                CopyFields(from, to, map, 0);
            root.name = source.name + "(Clone)";
            place?.Invoke(root.transform);
            if (!Engine.building && root.activeInHierarchy)
                Engine.Activated(root);
            return map[original];
        }

        static GameObject CloneObject(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            bool rect = src.transform is RectTransform;
            var dst = rect ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
            dst.tag = src.tag;
            dst.activeSelfField = src.activeSelfField;
            Transform st = src.transform, dt = dst.transform;
            // Only local position, local scale, rotation and, for a RectTransform, the anchored
            // position carry over to the new transform; Unity copies every serialized transform
            // setting.
            dt.localPosition = st.localPosition;
            dt.localScale = st.localScale;
            dt.rotation = st.rotation;
            if (rect)
                ((RectTransform)dt).anchoredPosition = ((RectTransform)st).anchoredPosition;
            if (parent != null)
            {
                dt.parentT = parent;
                parent.children.Add(dt);
            }
            map[src] = dst;
            map[st] = dt;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                dst.Attach(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in st.children.ToArray())
                CloneObject(child.gameObject, dt, map, pairs);
            return dst;
        }

        // Game types: fields Unity serializes (public or [SerializeField], not [NonSerialized]).
        // Stand-in types: all their own fields.
        static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth)
        {
            for (var t = src.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour))
                    continue;
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly)
                        continue;
                    if (!engineType && (f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))))
                        continue;
                    if (TryCopy(f.GetValue(src), map, depth, out object value))
                        f.SetValue(dst, value);
                }
            }
        }

        static bool TryCopy(object value, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            // A null field stays null in the copy, whereas Unity's serializer fills a null field
            // of a [Serializable] class type with a new default instance.
            if (value == null || value is string)
                return true;
            if (value is Object o)
            {
                result = map.TryGetValue(o, out var mapped) ? mapped : o;
                return true;
            }
            var type = value.GetType();
            if (type.IsValueType)
                return true;
            if (value is Array array && type.GetArrayRank() == 1)
            {
                var copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    if (TryCopy(array.GetValue(i), map, depth, out var item))
                        copy.SetValue(item, i);
                result = copy;
                return true;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var element in (IList)value)
                    copy.Add(TryCopy(element, map, depth, out var item) ? item : null);
                result = copy;
                return true;
            }
            bool systemType = type.Namespace != null && type.Namespace.StartsWith("System");
            if (type.IsDefined(typeof(SerializableAttribute), false) && !systemType && depth < 8)
            {
                bool plain = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null;
                var copy = plain ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, map, depth + 1);
                result = copy;
                return true;
            }
            return false;
        }
    }
}
