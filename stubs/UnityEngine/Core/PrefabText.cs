// Stand-in for the engine's prefab assets (not Unity's code): reads the plain-text ".prefab" files under Resources.
//
// Format, one node a line ('#' starts a comment line, blank lines are skipped):
//   PATH [options]: Component, Component(prop=value; prop=value), ...
// PATH is "." for the root or "A/B" for a child (missing parents are created); the ": components" part may be left out.
// options (space separated): layer=N or layer=Name, tag=Name, active=false, blank=false (a lookup of a child the file
// does not list finds nothing, GetComponent adds nothing).
// Component names are type names (short or full) found in every loaded assembly; "Transform" means the node's own
// transform. Props are public or non-public fields/properties set by reflection ("a.b" sets field b of struct member
// a): numbers in invariant culture, bool true/false, enums by name, Vector3 "x,y,z", Vector2 "x,y", Quaternion as
// Euler angles "x,y,z", Color "r,g,b[,a]" or "#RRGGBB[AA]", strings as written; "@PATH" refers to the GameObject at
// PATH ("." = root) or, for a component-typed member, to that node's component of the member's type.
// Every node is a blank asset (Transform.Find creates what a line does not list) unless blank=false.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    internal static class PrefabText
    {
        private static readonly Dictionary<string, Type> TypeCache = new Dictionary<string, Type>();

        internal static GameObject Load(string text, string rootName, string sourceName)
        {
            GameObject root = new GameObject(rootName, true);
            root.isBlank = true;
            List<Action> references = new List<Action>();
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                try
                {
                    ParseLine(root, line, references);
                }
                catch (Exception e)
                {
                    throw new InvalidDataException(sourceName + ":" + (i + 1) + ": " + e.Message, e);
                }
            }
            foreach (Action resolve in references)
            {
                resolve();
            }
            return root;
        }

        private static void ParseLine(GameObject root, string line, List<Action> references)
        {
            string head = line;
            string body = "";
            int colon = line.IndexOf(':');
            if (colon >= 0)
            {
                head = line.Substring(0, colon).Trim();
                body = line.Substring(colon + 1).Trim();
            }
            string path = head;
            string options = "";
            int bracket = head.IndexOf('[');
            if (bracket >= 0)
            {
                int close = head.IndexOf(']', bracket);
                if (close < 0)
                {
                    throw new FormatException("missing ']'");
                }
                path = head.Substring(0, bracket).Trim();
                options = head.Substring(bracket + 1, close - bracket - 1);
            }
            GameObject node = NodeAt(root, path, true);
            foreach (string opt in options.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = opt.IndexOf('=');
                string key = eq < 0 ? opt : opt.Substring(0, eq);
                string val = eq < 0 ? "true" : opt.Substring(eq + 1);
                switch (key)
                {
                    case "layer":
                        node.layer = int.TryParse(val, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n) ? n : LayerMask.NameToLayer(val);
                        break;
                    case "tag":
                        node.tag = val;
                        break;
                    case "active":
                        node.SetActiveRaw(bool.Parse(val));
                        break;
                    case "blank":
                        node.isBlank = bool.Parse(val);
                        break;
                    default:
                        throw new FormatException("unknown option '" + key + "'");
                }
            }
            foreach (string part in SplitTop(body, ','))
            {
                string spec = part.Trim();
                if (spec.Length == 0)
                {
                    continue;
                }
                string typeName = spec;
                string props = null;
                int paren = spec.IndexOf('(');
                if (paren >= 0)
                {
                    if (!spec.EndsWith(")", StringComparison.Ordinal))
                    {
                        throw new FormatException("missing ')' in '" + spec + "'");
                    }
                    typeName = spec.Substring(0, paren).Trim();
                    props = spec.Substring(paren + 1, spec.Length - paren - 2);
                }
                Type type = FindType(typeName);
                Component c = node.AddComponent(type);
                if (props == null)
                {
                    continue;
                }
                foreach (string assignment in SplitTop(props, ';'))
                {
                    string a = assignment.Trim();
                    if (a.Length == 0)
                    {
                        continue;
                    }
                    int eq = a.IndexOf('=');
                    if (eq < 0)
                    {
                        throw new FormatException("expected prop=value in '" + a + "'");
                    }
                    SetMember(root, c, a.Substring(0, eq).Trim(), a.Substring(eq + 1).Trim(), references);
                }
            }
        }

        private static GameObject NodeAt(GameObject root, string path, bool create)
        {
            if (path == "." || path.Length == 0)
            {
                return root;
            }
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0 || part == ".")
                {
                    continue;
                }
                Transform next = t.FindDirectChild(part);
                if ((object)next == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    next = t.AddBlankChild(part).transform;
                }
                t = next;
            }
            return t.gameObject;
        }

        private static IEnumerable<string> SplitTop(string s, char separator)
        {
            int depth = 0;
            int start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '(')
                {
                    depth++;
                }
                else if (ch == ')')
                {
                    depth--;
                }
                else if (ch == separator && depth == 0)
                {
                    yield return s.Substring(start, i - start);
                    start = i + 1;
                }
            }
            yield return s.Substring(start);
        }

        internal static Type FindType(string name)
        {
            lock (TypeCache)
            {
                if (TypeCache.TryGetValue(name, out Type cached))
                {
                    return cached;
                }
                Type found = null;
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] types;
                    try
                    {
                        types = asm.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        types = Array.FindAll(e.Types, t => t != null);
                    }
                    foreach (Type t in types)
                    {
                        if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
                        {
                            found = t;
                            break;
                        }
                    }
                    if (found != null)
                    {
                        break;
                    }
                }
                if (found == null)
                {
                    throw new FormatException("unknown component type '" + name + "'");
                }
                TypeCache[name] = found;
                return found;
            }
        }

        private static void SetMember(GameObject root, object c, string member, string value, List<Action> references)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            int dot = member.IndexOf('.');
            string name = dot < 0 ? member : member.Substring(0, dot);
            for (Type k = c.GetType(); k != null; k = k.BaseType)
            {
                Type type = null;
                Func<object> get = null;
                Action<object> set = null;
                PropertyInfo p = k.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                FieldInfo f = k.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0)
                {
                    (type, get, set) = (p.PropertyType, () => p.GetValue(c), v => p.SetValue(c, v));
                }
                else if (f != null)
                {
                    (type, get, set) = (f.FieldType, () => f.GetValue(c), v => f.SetValue(c, v));
                }
                else
                {
                    continue;
                }
                if (dot < 0)
                {
                    Assign(root, value, type, set, references);
                    return;
                }
                object inner = get();
                SetMember(root, inner, member.Substring(dot + 1), value, references);
                set(inner);
                return;
            }
            throw new FormatException(c.GetType().Name + " has no settable member '" + member + "'");
        }

        private static void Assign(GameObject root, string value, Type type, Action<object> set, List<Action> references)
        {
            if (value.StartsWith("@", StringComparison.Ordinal) && typeof(Object).IsAssignableFrom(type))
            {
                string path = value.Substring(1);
                references.Add(() =>
                {
                    GameObject node = NodeAt(root, path, false);
                    if (node == null)
                    {
                        throw new FormatException("no node '" + path + "'");
                    }
                    set(type == typeof(GameObject) || type == typeof(Object) ? node : (object)node.FindComponent(type));
                });
                return;
            }
            Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
            if (value.StartsWith("@", StringComparison.Ordinal) && element != null && typeof(Object).IsAssignableFrom(element))
            {
                // A list or array of references: @PATH|@PATH|...
                string[] items = value.Split('|');
                Array values = Array.CreateInstance(element, items.Length);
                for (int i = 0; i < items.Length; i++)
                {
                    int at = i;
                    Assign(root, items[i].Trim(), element, v => values.SetValue(v, at), references);
                }
                references.Add(() => set(type.IsArray ? values : Activator.CreateInstance(type, values)));
                return;
            }
            set(Convert(value, type));
        }

        internal static object Convert(string value, Type type)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(string))
            {
                return value;
            }
            if (type == typeof(bool))
            {
                return bool.Parse(value);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value.Replace('|', ','), true);
            }
            if (type == typeof(Vector3) || type == typeof(Quaternion))
            {
                float[] n = Floats(value, 3);
                Vector3 v = new Vector3(n[0], n[1], n[2]);
                return type == typeof(Vector3) ? v : Quaternion.Euler(v);
            }
            if (type == typeof(Vector2))
            {
                float[] n = Floats(value, 2);
                return new Vector2(n[0], n[1]);
            }
            if (type == typeof(Color))
            {
                if (value.StartsWith("#", StringComparison.Ordinal) && ColorUtility.TryParseHtmlString(value, out Color hex))
                {
                    return hex;
                }
                string[] parts = value.Split(',');
                float[] n = Floats(value, parts.Length == 4 ? 4 : 3);
                return new Color(n[0], n[1], n[2], n.Length == 4 ? n[3] : 1f);
            }
            if (type == typeof(LayerMask))
            {
                return (LayerMask)int.Parse(value, inv);
            }
            return System.Convert.ChangeType(value, type, inv);
        }

        private static float[] Floats(string value, int count)
        {
            string[] parts = value.Split(',');
            if (parts.Length != count)
            {
                throw new FormatException("expected " + count + " numbers in '" + value + "'");
            }
            float[] result = new float[count];
            for (int i = 0; i < count; i++)
            {
                result[i] = float.Parse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
            }
            return result;
        }
    }
}
