// Stand-in for the Unity engine: Object (Unity's null, Destroy, Instantiate, FindObjectsOfType) and the serializer's field rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        internal bool destroyed;
        string m_Name = "";

        public string name
        {
            get { Component c = this as Component; return c != null && c.go != null ? c.go.name : m_Name; }
            set { Component c = this as Component; if (c != null && c.go != null) c.go.name = value; else m_Name = value; }
        }

        internal static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) { bool la = Alive(a), lb = Alive(b); return la && lb ? ReferenceEquals(a, b) : la == lb; }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object exists) => Alive(exists);
        public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;
        public override int GetHashCode() => id;
        public int GetInstanceID() => id;
        public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";

        public static void Destroy(Object obj)
        {
            if (!Alive(obj)) return;
            // With World.depth at 0 the object is destroyed at once, whereas Unity always waits
            // until after the current update loop.
            if (World.depth > 0) World.pendingDestroy.Add(obj);
            else World.DestroyNow(obj);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Cloner.Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, true, position, rotation);

        public static Object[] FindObjectsOfType(Type type) => FindObjectsOfType(type, false);
        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in World.objects.ToArray())
            {
                if (!(includeInactive ? !go.destroyed && World.SceneOf(go) != null : World.Visible(go))) continue;
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            return found.ToArray();
        }
        public static T[] FindObjectsOfType<T>() where T : Object => Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o);
        public static Object FindObjectOfType(Type type) { Object[] all = FindObjectsOfType(type); return all.Length > 0 ? all[0] : null; }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    }

    // What Unity's serializer copies: public fields without [NonSerialized] and [SerializeField] ones, walking base classes.
    internal static class Serial
    {
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] r;
            lock (cache)
            {
                if (cache.TryGetValue(type, out r)) return r;
                List<FieldInfo> list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsInitOnly && (f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), false))) list.Add(f);
                return cache[type] = list.ToArray();
            }
        }

        internal static bool IsPlainSerializable(Type t) => t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t);

        internal static Type ElementType(Type t) => t.IsArray && t.GetArrayRank() == 1 ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;

        // Copies a value the way Instantiate does; false: the field is not serialized and keeps its initializer.
        internal static bool Copy(object v, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = v;
            // Decimal is copied here like a primitive, although Unity's serializer does not
            // serialize decimal fields, so in Unity such a field keeps its initializer after
            // Instantiate.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object o = v as Object, c;
                if (!ReferenceEquals(o, null) && map.TryGetValue(o, out c)) result = c;
                return true;
            }
            if (type.IsValueType) return true;
            Type e = ElementType(type);
            if (e != null)
            {
                if (ElementType(e) != null || !(e.IsValueType || e == typeof(string) || typeof(Object).IsAssignableFrom(e) || IsPlainSerializable(e))) return false;
                IList src = (IList)v;
                int n = src == null ? 0 : src.Count;
                IList dst = type.IsArray ? (IList)Array.CreateInstance(e, n) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < n; i++)
                {
                    object x;
                    Copy(src[i], e, map, depth + 1, out x);
                    if (type.IsArray) dst[i] = x; else dst.Add(x);
                }
                result = dst;
                return true;
            }
            if (!IsPlainSerializable(type)) return false;
            if (depth > 10) { result = null; return true; }
            Type rt = v != null ? v.GetType() : type;
            object copy;
            try { copy = Activator.CreateInstance(rt, true); }
            catch (MissingMethodException) { return false; }
            CopyFields(v, copy, rt, map, depth + 1);
            result = copy;
            return true;
        }

        internal static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in Fields(type))
            {
                object r;
                if (Copy(from == null ? null : f.GetValue(from), f.FieldType, map, depth, out r)) f.SetValue(to, r);
            }
        }
    }

    internal static class Cloner
    {
        internal static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
        {
            if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                Object asset = (Object)Activator.CreateInstance(original.GetType(), true);
                Serial.CopyFields(original, asset, original.GetType(), new Dictionary<Object, Object>(), 0);
                asset.name = original.name + "(Clone)";
                return asset;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            GameObject root;
            World.suspend++;
            try
            {
                root = CloneTree(src, null, map, pairs);
                root.name = src.name + "(Clone)";
                if (parent != null) root.transform.SetParent(parent, false);
                if (placed) { root.transform.position = position; root.transform.rotation = rotation; }
                foreach (Component c in pairs)
                    if (!(c is Transform)) Serial.CopyFields(c, map[c], c.GetType(), map, 0);
            }
            finally { World.suspend--; }
            World.Refresh(root);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
        {
            GameObject go = new GameObject(src.name);
            go.tag = src.tag;
            go.layer = src.layer;
            go.SetActive(src.activeSelf);
            Transform t = go.transform, st = src.transform;
            if (parent != null) t.SetParent(parent, false);
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            ((RectTransform)t).sizeDelta = ((RectTransform)st).sizeDelta;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform) continue;
                map[c] = go.AddComponent(c.GetType());
                pairs.Add(c);
            }
            foreach (Transform child in st.children.ToArray()) CloneTree(child.gameObject, t, map, pairs);
            return go;
        }
    }
}
