// Not a Unity type: how the stand-in engine copies objects for Object.Instantiate, as the engine's
// serializer does. A clone gets new components (constructors run) and only the serialized fields
// (public or [SerializeField], not [NonSerialized], not readonly); references into the copied tree
// point to the copies, other references are kept; arrays, List<T> and [Serializable] classes are
// deep-copied; null strings, arrays, lists and [Serializable] classes come out empty, as the engine's do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        /// <summary>
        /// Nesting of [Serializable] classes is cut off after 8 levels here, while Unity's
        /// serializer allows up to 10 levels, so a deeply nested class graph loses its innermost
        /// levels sooner in this stub than in a Unity clone.
        /// </summary>
        private const int MaxDepth = 8;
        private static readonly Dictionary<Type, FieldInfo[]> _fields = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (ReferenceEquals(original, null) || original._destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?._gameObject;
            if (source is null) return original.ShallowCopy();

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            int making = Engine.MakingPrototype;
            Engine.MakingPrototype = 0;
            GameObject root;
            try
            {
                root = CloneTree(source, null, map, pairs);
            }
            finally
            {
                Engine.MakingPrototype = making;
            }
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                try
                {
                    CopyFields(pair.Key, pair.Value, pair.Value.GetType(), map, 0);
                    FillNulls(pair.Value, pair.Value.GetType(), 0);
                }
                catch (Exception e)
                {
                    Engine.Report(e, "Instantiate " + source.name + " (" + pair.Value.GetType().Name + ")");
                }
            }
            Transform rt = root._transform, st = source._transform;
            rt.localPosition = place ? position : st.position;
            rt.localRotation = place ? rotation : st.rotation;
            rt.localScale = st.localScale;
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Component, Component> pair in pairs) Engine.TryActivate(pair.Value);
            return original is GameObject ? root : map[original];
        }

        private static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name);
            go._activeSelf = src._activeSelf;
            Transform t = go._transform, s = src._transform;
            map[src] = go;
            map[s] = t;
            if (!(parent is null))
            {
                t._parent = parent;
                parent._children.Add(t);
            }
            t.localPosition = s.localPosition;
            t.localRotation = s.localRotation;
            t.localScale = s.localScale;
            foreach (Component c in src._components)
            {
                if (c is Transform) continue;
                Component copy;
                try
                {
                    copy = (Component)Activator.CreateInstance(c.GetType(), true);
                }
                catch (Exception e)
                {
                    Engine.Report(e, "creating " + c.GetType().Name);
                    continue;
                }
                go.Attach(copy);
                map[c] = copy;
                pairs.Add(new KeyValuePair<Component, Component>(c, copy));
            }
            foreach (Transform child in s._children) CloneTree(child._gameObject, t, map, pairs);
            return go;
        }

        /// <summary>The serialized fields of a component or [Serializable] class, the engine's base classes left out.</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            FieldInfo[] result;
            if (_fields.TryGetValue(type, out result)) return result;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true))
                        && IsSerializable(f.FieldType, 0))
                        list.Add(f);
                }
            }
            return _fields[type] = list.ToArray();
        }

        private static bool IsSerializable(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t) || depth > MaxDepth) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType(), depth + 1);
            if (IsList(t)) return IsSerializable(t.GetGenericArguments()[0], depth + 1);
            // Here any struct type and any interface-typed field count as serializable. Unity
            // keeps a custom struct only if it is marked [Serializable], and it does not keep
            // interface fields without [SerializeReference]. So in this stub a non-Serializable
            // struct value, or an engine object held in an interface field, carries into the
            // clone, while Unity would leave that field at its default.
            return t.IsValueType || t.IsInterface || IsPlainSerializable(t);
        }

        internal static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        internal static bool IsPlainSerializable(Type t) => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
            && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t);

        internal static object New(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        private static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                bool assign;
                object value = CopyValue(f.GetValue(src), map, depth, out assign);
                if (assign) f.SetValue(dst, value);
            }
        }

        // assign is false for a value the serializer would not keep (a plain object behind an interface, say).
        private static object CopyValue(object v, Dictionary<Object, Object> map, int depth, out bool assign)
        {
            assign = true;
            bool ignored;
            Object o = v as Object;
            if (!(o is null)) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (v == null || v is string || v.GetType().IsValueType) return v;
            Type t = v.GetType();
            if (v is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, depth + 1, out ignored), i);
                return copy;
            }
            if (IsList(t))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v) copy.Add(CopyValue(item, map, depth + 1, out ignored));
                return copy;
            }
            if (IsPlainSerializable(t) && depth < MaxDepth)
            {
                object copy = New(t);
                CopyFields(v, copy, t, map, depth + 1);
                return copy;
            }
            assign = false;
            return null;
        }

        /// <summary>Null strings, arrays, lists and [Serializable] class fields become empty ones, as the engine's serializer leaves them.</summary>
        internal static void FillNulls(object obj, Type type, int depth)
        {
            foreach (FieldInfo f in SerializedFields(type))
            {
                Type ft = f.FieldType;
                object value = f.GetValue(obj);
                if (value != null)
                {
                    if (IsPlainSerializable(ft) && depth < MaxDepth) FillNulls(value, value.GetType(), depth + 1);
                    continue;
                }
                if (ft == typeof(string)) value = "";
                else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                else if (IsList(ft)) value = Activator.CreateInstance(ft);
                else if (IsPlainSerializable(ft) && depth < MaxDepth) FillNulls(value = New(ft), ft, depth + 1);
                else continue;
                f.SetValue(obj, value);
            }
        }
    }
}
