// Stand-in for the lookups Android's resource table does for the inflater (no public counterpart in
// Mono.Android): the app's generated Resource class maps ids to names, its Resources folder beside the
// assembly holds the layout XML and values/*.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Views
{
    internal static class AppResources
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, XElement> layouts = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, int> generatedIds = new Dictionary<string, int>();
        static Dictionary<(string Type, string Name), int> byName;
        static Dictionary<(string Type, int Value), string> byValue;
        static Dictionary<string, string> strings;
        static int indexedAssemblies;
        static int lastGeneratedId = 0x7f7f0000;

        public static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// The name of the resource of that kind ("layout", "id", "drawable", …) with that value in the
        /// app's Resource class, or null.
        /// </summary>
        public static string Name(string type, int value)
        {
            lock (gate)
            {
                Index();
                return byValue.TryGetValue((type, value), out var name) ? name : null;
            }
        }

        public static string LayoutName(int value) => Name("layout", value);

        /// <summary>
        /// The value of the named resource of that kind in the app's Resource class, or 0 (as
        /// Resources.GetIdentifier answers).
        /// </summary>
        public static int Identifier(string type, string name)
        {
            lock (gate)
            {
                Index();
                return byName.TryGetValue((type, name), out var value) ? value : 0;
            }
        }

        /// <summary>
        /// "@+id/name", "@id/name" or "@android:id/name" to the id the Resource class gives it; a name it
        /// doesn't hold gets a fresh id of its own, the same each time.
        /// </summary>
        public static int ResolveId(string reference)
        {
            var name = ReferenceName(reference);
            var id = Identifier("id", name);
            if (id != 0)
                return id;
            lock (gate)
            {
                if (!generatedIds.TryGetValue(name, out id))
                    generatedIds[name] = id = ++lastGeneratedId;
                return id;
            }
        }

        /// <summary>
        /// "@layout/name", "@+id/name", "?attr/name" to "name".
        /// </summary>
        public static string ReferenceName(string reference)
        {
            var slash = reference.IndexOf('/');
            return slash >= 0 ? reference.Substring(slash + 1) : reference.TrimStart('@', '+', '?');
        }

        /// <summary>
        /// A text attribute's value: a @string/ reference is looked up in values/*.xml, a literal is
        /// unescaped as aapt does.
        /// </summary>
        public static string ResolveText(string value)
        {
            if (value.StartsWith("@string/", StringComparison.Ordinal) || value.StartsWith("@android:string/", StringComparison.Ordinal))
            {
                lock (gate)
                {
                    strings ??= LoadStrings();
                    return strings.TryGetValue(ReferenceName(value), out var text) ? text : string.Empty;
                }
            }
            return Unescape(value);
        }

        /// <summary>
        /// A dimension attribute in pixels (a density of 1: dp, sp and px alike); references give 0.
        /// </summary>
        public static int Dimension(string value, int defaultValue)
        {
            if (value == null)
                return defaultValue;
            switch (value)
            {
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
            }
            var number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            return float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? (int)result : 0;
        }

        public static XElement LoadLayout(string name)
        {
            lock (gate)
            {
                if (layouts.TryGetValue(name, out var cached))
                    return cached;
                var folder = Path.Combine(Folder, "layout");
                var path = Path.Combine(folder, name + ".xml");
                if (!File.Exists(path) && Directory.Exists(folder))
                {
                    path = Directory.EnumerateFiles(folder, "*.xml")
                        .FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase)) ?? path;
                }
                if (!File.Exists(path))
                    throw new InflateException($"No layout file for layout/{name} at {path}");
                var root = XDocument.Load(path).Root;
                layouts[name] = root;
                return root;
            }
        }

        static string Unescape(string value)
        {
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                value = value.Substring(1, value.Length - 2);
            if (value.IndexOf('\\') < 0)
                return value;
            var result = new System.Text.StringBuilder(value.Length);
            for (var i = 0; i < value.Length; i++)
            {
                var c = value[i];
                if (c == '\\' && i + 1 < value.Length)
                {
                    c = value[++i];
                    result.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        static Dictionary<string, string> LoadStrings()
        {
            var result = new Dictionary<string, string>();
            var folder = Path.Combine(Folder, "values");
            if (!Directory.Exists(folder))
                return result;
            foreach (var file in Directory.EnumerateFiles(folder, "*.xml"))
            {
                foreach (var element in XDocument.Load(file).Root.Elements("string"))
                {
                    var name = element.Attribute("name")?.Value;
                    if (name != null)
                        result.TryAdd(name, Unescape(element.Value));
                }
            }
            return result;
        }

        /// <summary>
        /// Reads every class named Resource with nested kinds of int fields, in the loaded
        /// assemblies; read again when more assemblies are loaded.
        /// </summary>
        static void Index()
        {
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            if (byName != null && assemblies.Length == indexedAssemblies)
                return;
            byName = new Dictionary<(string, string), int>();
            byValue = new Dictionary<(string, int), string>();
            indexedAssemblies = assemblies.Length;
            foreach (var assembly in assemblies)
            {
                if (assembly.IsDynamic)
                    continue;
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (var type in types)
                {
                    if (type.IsNested || type.Name != "Resource")
                        continue;
                    foreach (var kind in type.GetNestedTypes())
                    {
                        var kindName = kind.Name.ToLowerInvariant();
                        foreach (var field in kind.GetFields(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (field.FieldType != typeof(int))
                                continue;
                            var value = (int)field.GetValue(null);
                            byName.TryAdd((kindName, field.Name), value);
                            byValue.TryAdd((kindName, value), field.Name);
                        }
                    }
                }
            }
        }
    }
}
