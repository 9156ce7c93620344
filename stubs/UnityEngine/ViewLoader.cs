// Not a Unity type: reads a view (Resources/<path>.json, the stand-in for a prefab) into a prototype
// GameObject tree. Keys: name, active, position, rotation (euler), scale (all local), components
// ({"type": class name, field: value, ...}) and children. A value follows its field's type: number, bool,
// string, enum name, [x, y(, z)] vector, [r, g, b, a] color, [x, y, w, h] rect, a child path ("." = root,
// "Body/Blood") or "@Other/View" for objects and components, a list for an array or List<T>, a JSON object
// for a [Serializable] class; a JsonElement field takes the raw JSON. References resolve after the tree is built.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class ViewLoader
    {
        private const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();
        private static readonly Dictionary<string, MemberInfo> _members = new Dictionary<string, MemberInfo>();
        private static bool _referencesLoaded;

        private sealed class View
        {
            public string Path;
            public GameObject Root;
            public readonly List<KeyValuePair<Component, JsonElement>> Specs = new List<KeyValuePair<Component, JsonElement>>();
        }

        internal static GameObject Load(string path, string file, Dictionary<string, GameObject> cache)
        {
            return Parse(path, path, File.ReadAllText(file), cache);
        }

        internal static GameObject Parse(string path, string key, string json, Dictionary<string, GameObject> cache)
        {
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            }
            catch (Exception e)
            {
                Debug.LogError("View " + path + ": " + e.Message);
                return null;
            }
            View view = new View { Path = path };
            Engine.MakingPrototype++;
            try
            {
                view.Root = cache[key] = Build(doc.RootElement, null, System.IO.Path.GetFileName(path), view);
                foreach (KeyValuePair<Component, JsonElement> spec in view.Specs) Assign(spec.Key, spec.Value, view);
                foreach (KeyValuePair<Component, JsonElement> spec in view.Specs) Cloner.FillNulls(spec.Key, spec.Key.GetType(), 0);
            }
            finally
            {
                Engine.MakingPrototype--;
                doc.Dispose();
            }
            return view.Root;
        }

        private static GameObject Build(JsonElement e, Transform parent, string defaultName, View view)
        {
            JsonElement v;
            string name = e.TryGetProperty("name", out v) ? v.GetString() : defaultName;
            GameObject go = new GameObject(name);
            Transform t = go._transform;
            if (e.TryGetProperty("active", out v)) go._activeSelf = v.GetBoolean();
            if (!(parent is null))
            {
                t._parent = parent;
                parent._children.Add(t);
            }
            if (e.TryGetProperty("position", out v)) t.localPosition = (Vector3)ReadValue(v, typeof(Vector3), view);
            if (e.TryGetProperty("rotation", out v)) t.localEulerAngles = (Vector3)ReadValue(v, typeof(Vector3), view);
            if (e.TryGetProperty("scale", out v)) t.localScale = (Vector3)ReadValue(v, typeof(Vector3), view);
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonElement spec in v.EnumerateArray())
                {
                    Type type = spec.TryGetProperty("type", out JsonElement typeName) ? FindType(typeName.GetString()) : null;
                    if (type == null)
                        Debug.LogWarning("View " + view.Path + ": unknown component type on " + name + ": " + spec.GetRawText());
                    else if (type != typeof(Transform))
                    {
                        Component c = (Component)Activator.CreateInstance(type, true);
                        go.Attach(c);
                        view.Specs.Add(new KeyValuePair<Component, JsonElement>(c, spec));
                    }
                }
            }
            if (e.TryGetProperty("children", out v))
                foreach (JsonElement child in v.EnumerateArray()) Build(child, t, "GameObject", view);
            return go;
        }

        // Sets each key of spec on the field of that name (private too, any base class), else on a settable property.
        private static void Assign(object target, JsonElement spec, View view)
        {
            Type type = target.GetType();
            foreach (JsonProperty p in spec.EnumerateObject())
            {
                if (p.Name == "type" && target is Component) continue;
                MemberInfo member = FindMember(type, p.Name);
                try
                {
                    // The member is any field of that name, including private fields without
                    // SerializeField, or failing that a settable property. Unity's serializer
                    // differs: it fills only public or SerializeField fields and never calls
                    // property setters.
                    if (member is FieldInfo f) f.SetValue(target, ReadValue(p.Value, f.FieldType, view));
                    else if (member is PropertyInfo prop) prop.SetValue(target, ReadValue(p.Value, prop.PropertyType, view));
                    else Debug.LogWarning("View " + view.Path + ": " + type.Name + " has no field or settable property " + p.Name);
                }
                catch (Exception e)
                {
                    Debug.LogWarning("View " + view.Path + ": " + type.Name + "." + p.Name + ": " + (e.InnerException ?? e).Message);
                }
            }
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + "|" + name;
            MemberInfo found;
            if (_members.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType) found = t.GetField(name, Declared);
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, Declared);
                if (p != null && p.SetMethod != null && p.GetIndexParameters().Length == 0) found = p;
            }
            return _members[key] = found;
        }

        private static float At(JsonElement v, int i, float otherwise) => i < v.GetArrayLength() ? (float)v[i].GetDouble() : otherwise;

        private static object ReadValue(JsonElement v, Type t, View view)
        {
            if (t == typeof(JsonElement)) return v.Clone();
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.Number ? v.GetDouble() != 0 : v.GetBoolean();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString(), true) : Enum.ToObject(t, v.GetInt64());
            if (t.IsPrimitive || t == typeof(decimal))
            {
                double d = v.ValueKind == JsonValueKind.String ? double.Parse(v.GetString(), CultureInfo.InvariantCulture) : v.GetDouble();
                return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
            }
            if (t == typeof(Vector2)) return new Vector2(At(v, 0, 0), At(v, 1, 0));
            if (t == typeof(Vector3)) return new Vector3(At(v, 0, 0), At(v, 1, 0), At(v, 2, 0));
            if (t == typeof(Color)) return new Color(At(v, 0, 0), At(v, 1, 0), At(v, 2, 0), At(v, 3, 1));
            if (t == typeof(Rect)) return new Rect(At(v, 0, 0), At(v, 1, 0), At(v, 2, 0), At(v, 3, 0));
            // A Quaternion field is read as three Euler angles. Unity's prefabs differ: they store
            // a Quaternion field as its four components.
            if (t == typeof(Quaternion)) return Quaternion.Euler(At(v, 0, 0), At(v, 1, 0), At(v, 2, 0));
            if (v.ValueKind == JsonValueKind.String && (typeof(Object).IsAssignableFrom(t) || t.IsInterface)) return Resolve(v.GetString(), t, view);
            if (t.IsArray || Cloner.IsList(t))
            {
                Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                List<object> items = v.EnumerateArray().Select(x => ReadValue(x, element, view)).ToList();
                IList list = t.IsArray ? Array.CreateInstance(element, items.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < items.Count; i++)
                    if (t.IsArray) list[i] = items[i]; else list.Add(items[i]);
                return list;
            }
            // Any concrete class other than a component or GameObject is built from a JSON object,
            // with no check for [Serializable]. Unity differs: it serializes only classes marked
            // [Serializable].
            if (v.ValueKind == JsonValueKind.Object && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject) && !t.IsAbstract && !t.IsInterface)
            {
                object instance = Cloner.New(t);
                Assign(instance, v, view);
                return instance;
            }
            throw new FormatException("cannot read " + v.GetRawText() + " as " + t.Name);
        }

        // "@Path" is another view's prototype, anything else a path from this view's root; gives the object or its component of type t.
        private static object Resolve(string path, Type t, View view)
        {
            GameObject go = path.StartsWith("@") ? Resources.Load(path.Substring(1)) as GameObject : FindPath(view.Root, path);
            object result = go is null ? null : t.IsAssignableFrom(typeof(GameObject)) ? go : (object)go.GetComponent(t);
            if (result == null) Debug.LogWarning("View " + view.Path + ": no " + t.Name + " at " + path);
            return result;
        }

        private static GameObject FindPath(GameObject root, string path)
        {
            GameObject current = root;
            foreach (string part in path.Split('/'))
            {
                if (part == "." || part.Length == 0) continue;
                Transform child = current._transform._children.Find(c => c._gameObject.name == part);
                if (child is null) return null;
                current = child._gameObject;
            }
            return current;
        }

        // A component class by name: game classes are global, UnityEngine ones may drop the namespace.
        private static Type FindType(string name)
        {
            Type found;
            if (_types.TryGetValue(name, out found)) return found;
            found = SearchType(name);
            if (found == null && !_referencesLoaded)
            {
                _referencesLoaded = true;
                // The game's assembly may not be loaded yet: load the program's assemblies.
                foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                {
                    try
                    {
                        Assembly.Load(AssemblyName.GetAssemblyName(dll));
                    }
                    catch (Exception)
                    {
                    }
                }
                found = SearchType(name);
            }
            if (found != null) _types[name] = found;
            return found;
        }

        private static Type SearchType(string name)
        {
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (string candidate in new[] { name, "UnityEngine." + name })
            {
                foreach (Assembly asm in assemblies)
                {
                    Type t = asm.GetType(candidate);
                    if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
                }
            }
            foreach (Assembly asm in assemblies)
            {
                string assemblyName = asm.GetName().Name;
                if (assemblyName.StartsWith("System") || assemblyName.StartsWith("Microsoft") || assemblyName == "netstandard" || assemblyName == "mscorlib") continue;
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                Type t = types.FirstOrDefault(x => x != null && x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null) return t;
            }
            return null;
        }
    }
}
