// Stand-in for Unity's scene bookkeeping: which objects exist, the order of Awake, OnEnable,
// OnDisable and OnDestroy, pending destroys, and the copy that Instantiate makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Scene
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
        static long nextOrder;

        internal static void Register(GameObject go)
        {
            go.order = nextOrder++;
            objects.Add(go);
        }

        internal static List<GameObject> Roots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in objects)
                if (!go.destroyed && go.transform.parentRef == null) roots.Add(go);
            return roots;
        }

        // Every scene object in hierarchy order: roots by creation, children by sibling order.
        internal static List<GameObject> AllInOrder(bool activeOnly)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject root in Roots())
                foreach (GameObject go in Subtree(root))
                    if (!activeOnly || go.activeInHierarchy) list.Add(go);
            return list;
        }

        internal static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            Collect(go.transform, list);
            return list;
        }
        static void Collect(Transform t, List<GameObject> list)
        {
            if (t.destroyed) return;
            list.Add(t.gameObject);
            foreach (Transform c in t.children.ToArray()) Collect(c, list);
        }

        internal static List<GameObject> SubtreeActive(GameObject go)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in Subtree(go))
                if (g.activeInHierarchy) list.Add(g);
            return list;
        }

        // Sends OnDisable to what stopped being active and Awake/OnEnable to what became active.
        internal static void SendActivation(List<GameObject> before, GameObject top)
        {
            List<GameObject> after = SubtreeActive(top);
            foreach (GameObject g in before)
                if (!after.Contains(g))
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && b.enabled) Disable(b);
            foreach (GameObject g in after)
                if (!before.Contains(g) && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray())
                        if (!c.destroyed && g.activeInHierarchy) Wake(c);
        }

        // Awake the first time, then OnEnable when enabled.
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour mb) Messages.Send(mb, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.awoken) { Wake(b); return; }
            if (b.enabledSent) return;
            b.enabledSent = true;
            b.OnEnabledInternal();
            if (b is MonoBehaviour mb) Messages.Send(mb, "OnEnable");
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.enabledSent) return;
            b.enabledSent = false;
            b.OnDisabledInternal();
            if (b is MonoBehaviour mb) Messages.Send(mb, "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            if (!Object.Alive(obj)) return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        // Runs at the end of each frame: the destroys whose time has come.
        internal static void FlushDestroys()
        {
            foreach (var p in pendingDestroy.ToArray())
            {
                if (p.due > Time.time + 1e-4f) continue;
                pendingDestroy.Remove(p);
                DestroyNow(p.obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                List<GameObject> tree = Subtree(go);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is Behaviour b && g.activeInHierarchy && b.enabled) Disable(b);
                foreach (GameObject g in tree)
                    foreach (Component c in g.components.ToArray())
                        if (c is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy");
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    foreach (Component c in g.components) c.destroyed = true;
                    objects.Remove(g);
                }
                Transform t = go.transform;
                if (t.parentRef != null) t.parentRef.children.Remove(t);
                t.parentRef = null;
            }
            else if (obj is Component comp && !(comp is Transform))
            {
                if (comp is Behaviour b && comp.gameObject.activeInHierarchy && b.enabled) Disable(b);
                if (comp is MonoBehaviour mb && mb.awoken) Messages.Send(mb, "OnDestroy");
                comp.destroyed = true;
                comp.gameObject.components.Remove(comp);
            }
            else
            {
                // Here a Transform is only marked destroyed, and its GameObject stays. Unity
                // instead refuses to destroy a Transform and logs an error.
                obj.destroyed = true;
            }
        }

        // Destroys everything at once (tests start on an empty scene).
        internal static void Clear()
        {
            foreach (GameObject root in Roots()) DestroyNow(root);
            objects.Clear();
            pendingDestroy.Clear();
        }

        // Instantiate: copies the hierarchy and its components, points references inside the
        // original at their copies, then wakes what is active.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component src && !(src is Transform))
                    CopyFields(src, (Component)pair.Value, map);
                else if (pair.Key is Transform st)
                    CopyFields(st, (Component)pair.Value, map);
            copy.name = original.name + "(Clone)";
            List<GameObject> before = new List<GameObject>();
            foreach (GameObject g in Subtree(copy)) Register(g);
            if (parent != null)
            {
                copy.transform.parentRef = parent;
                parent.children.Add(copy.transform);
            }
            SendActivation(before, copy);
            return copy;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject dst = new GameObject(src.name, true);
            dst.isAsset = false;
            dst.tag = src.tag;
            dst.activeSelfValue = src.activeSelfValue;
            map[src] = dst;
            map[src.transform] = dst.transform;
            for (int i = 1; i < src.components.Count; i++)
            {
                Component c = (Component)Activator.CreateInstance(src.components[i].GetType(), true);
                c.gameObjectRef = dst;
                dst.components.Add(c);
                map[src.components[i]] = c;
            }
            foreach (Transform child in src.transform.children)
            {
                if (child.destroyed) continue;
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentRef = dst.transform;
                dst.transform.children.Add(cc.transform);
            }
            return dst;
        }

        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(src.GetType()))
            {
                object v = f.GetValue(src);
                if (TryCopy(v, f.FieldType, map, out object copied)) f.SetValue(dst, copied);
            }
        }

        static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

        // The stand-in's own components copy all their state; the game's copy what Unity serializes:
        // public and [SerializeField] fields.
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            if (fieldCache.TryGetValue(type, out List<FieldInfo> list)) return list;
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                bool own = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    if (!own && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    list.Add(f);
                }
            }
            fieldCache[type] = list;
            return list;
        }

        static bool TryCopy(object v, Type type, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            if (v == null) return true;
            if (v is Object o)
            {
                if (map.TryGetValue(o, out Object mapped)) result = mapped;
                return true;
            }
            Type vt = v.GetType();
            if (vt.IsPrimitive || vt.IsEnum || v is string || vt.IsValueType) return true;
            if (v is Array arr)
            {
                Array a = Array.CreateInstance(vt.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                {
                    TryCopy(arr.GetValue(i), vt.GetElementType(), map, out object e);
                    a.SetValue(e, i);
                }
                result = a;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)v)
                {
                    TryCopy(item, vt.GetGenericArguments()[0], map, out object e);
                    list.Add(e);
                }
                result = list;
                return true;
            }
            // The copy keeps the same instance of a Serializable class as the original. Unity's
            // Instantiate gives the copy its own copy of such a class.
            if (vt.IsClass && vt.Assembly == typeof(Object).Assembly && vt.GetCustomAttribute<SerializableAttribute>() != null)
                return true;
            return false;
        }
    }
}
