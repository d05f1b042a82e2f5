// Stand-in for the lookups Android's resource table does for the inflater (no public counterpart in
// Mono.Android), over the host's Resources (the app's Resource class and res/ folder): layout ids to
// their XML, id references to ids, text attributes to text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.Res;

namespace Android.Views
{
    internal static class AppResources
    {
        static readonly object gate = new object();
        static readonly Dictionary<string, XElement> layouts = new Dictionary<string, XElement>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, int> generatedIds = new Dictionary<string, int>();
        static int lastGeneratedId = 0x7f7f0000;

        /// <summary>
        /// The name of the resource of that type ("layout", "id", "drawable", …) with that id, or null.
        /// </summary>
        public static string Name(string type, int id)
        {
            try
            {
                var resources = AndroidHost.Resources;
                return resources.GetResourceTypeName(id) == type ? resources.GetResourceEntryName(id) : null;
            }
            catch (Resources.NotFoundException)
            {
                return null;
            }
        }

        public static string LayoutName(int id) => Name("layout", id);

        /// <summary>
        /// The id of the named resource of that type, or 0.
        /// </summary>
        public static int Identifier(string type, string name) => AndroidHost.Resources.GetIdentifier(name, type, null);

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
        /// A text attribute's value: a @string/ reference is looked up in the app's strings, a literal is
        /// unescaped as aapt does.
        /// </summary>
        public static string ResolveText(string value)
        {
            if (!value.StartsWith("@", StringComparison.Ordinal))
                return Unescape(value);
            try
            {
                var id = AndroidHost.Resources.GetIdentifier(value.Substring(1), "string", null);
                return id == 0 ? string.Empty : AndroidHost.Resources.GetString(id);
            }
            catch (Resources.NotFoundException)
            {
                return string.Empty;
            }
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

        /// <summary>
        /// The root element of layout/name.xml in the app's res/ folder.
        /// </summary>
        public static XElement LoadLayout(string name)
        {
            lock (gate)
            {
                if (layouts.TryGetValue(name, out var cached))
                    return cached;
                var folder = Path.Combine(AndroidHost.ResourceDirectory ?? Path.Combine(AppContext.BaseDirectory, "Resources"), "layout");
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
    }
}
