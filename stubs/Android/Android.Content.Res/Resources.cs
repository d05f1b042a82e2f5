// Stand-in for Android.Content.Res.Resources, Resources.Theme, TypedArray and ColorStateList
// (Mono.Android): the app's resources, read from its Resource class (ids by type and name) and its
// res/values XML files (strings, colors, dimensions, integers, booleans), as aapt would compile them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        static readonly Dictionary<string, string> typeNames = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Animator"] = "animator", ["Attribute"] = "attr", ["Boolean"] = "bool", ["Color"] = "color",
            ["Dimension"] = "dimen", ["Drawable"] = "drawable", ["Font"] = "font", ["Id"] = "id", ["Integer"] = "integer",
            ["Layout"] = "layout", ["Menu"] = "menu", ["Mipmap"] = "mipmap", ["Raw"] = "raw", ["String"] = "string",
            ["Style"] = "style", ["Xml"] = "xml", ["Array"] = "array", ["Plurals"] = "plurals",
        };

        readonly Dictionary<int, (string Type, string Name)> names = new Dictionary<int, (string, string)>();
        readonly Dictionary<(string Type, string Name), int> ids = new Dictionary<(string, string), int>();
        readonly Dictionary<(string Type, string Name), string> values = new Dictionary<(string, string), string>();

        /// <summary>
        /// The resources of the app whose Resource class is given (null: none), with its res/ folder.
        /// </summary>
        internal Resources(Type resourceClass, string resourceDirectory)
        {
            if (resourceClass != null)
            {
                foreach (var nested in resourceClass.GetNestedTypes().Where(t => t.Name != "Styleable"))
                {
                    var type = typeNames.TryGetValue(nested.Name, out var known) ? known : nested.Name.ToLowerInvariant();
                    foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    {
                        int id = (int)field.GetValue(null);
                        names.TryAdd(id, (type, field.Name));
                        ids[(type, field.Name)] = id;
                    }
                }
            }
            // The framework's resources the app names (Android.Resource), with the platform's values.
            foreach (var nested in typeof(global::Android.Resource).GetNestedTypes())
            {
                var type = typeNames.TryGetValue(nested.Name, out var known) ? known : nested.Name.ToLowerInvariant();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    names.TryAdd((int)field.GetValue(null), (type, "android:" + field.Name));
            }
            values[("color", "android:Transparent")] = "#00000000";
            // Only the unqualified values folder is read, so none of the values-* variants Android
            // picks by locale, density or screen ever applies, and a name repeated across files
            // keeps the last one read, where aapt stops with an error.
            if (resourceDirectory != null && Directory.Exists(Path.Combine(resourceDirectory, "values")))
            {
                foreach (var file in Directory.GetFiles(Path.Combine(resourceDirectory, "values"), "*.xml"))
                {
                    foreach (var element in XDocument.Load(file).Root?.Elements() ?? Enumerable.Empty<XElement>())
                    {
                        var name = (string)element.Attribute("name");
                        if (name == null)
                            continue;
                        var type = element.Name.LocalName == "item" ? (string)element.Attribute("type") : element.Name.LocalName;
                        values[(type, name.Replace('.', '_'))] = element.Value;
                    }
                }
            }
        }

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public Configuration Configuration { get; } = new Configuration();

        public static Resources System { get; } = new Resources(null, null);

        public Theme NewTheme() => new Theme(this);

        public string GetResourceEntryName(int resid) => Entry(resid).Name;

        public string GetResourceTypeName(int resid) => Entry(resid).Type;

        /// <summary>
        /// Framework ids give the app's package and an android:-prefixed name here, where Android
        /// returns android:type/name.
        /// </summary>
        public string GetResourceName(int resid) => App.AndroidHost.PackageName + ":" + Entry(resid).Type + "/" + Entry(resid).Name;

        (string Type, string Name) Entry(int resid)
        {
            return names.TryGetValue(resid, out var entry) ? entry : throw new NotFoundException("Unable to find resource ID #0x" + resid.ToString("x"));
        }

        /// <summary>
        /// The id of "name" of the type, where name may be written "type/name" or "package:type/name"; 0 when unknown.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // The package part and defPackage are dropped and only the app's own ids are searched,
            // so framework names give 0 here, while Android finds them under the android package.
            name = name.Substring(name.IndexOf(':') + 1);
            int slash = name.IndexOf('/');
            if (slash >= 0)
            {
                defType = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }
            return ids.TryGetValue((defType, name.Replace('.', '_')), out var id) ? id : 0;
        }

        /// <summary>
        /// The raw text of a value resource, references ("@type/name") followed.
        /// </summary>
        string Value(int id, string type)
        {
            var entry = Entry(id);
            if (!values.TryGetValue((entry.Type, entry.Name), out var value))
                throw new NotFoundException($"No {type} value for {entry.Type}/{entry.Name}");
            for (int depth = 0; depth < 10 && value.StartsWith("@") && value.Contains('/'); depth++)
            {
                var reference = value.Substring(1).Split('/');
                if (!values.TryGetValue((reference[0], reference[1].Replace('.', '_')), out value))
                    throw new NotFoundException("No value for " + string.Join("/", reference));
            }
            return value;
        }

        public string GetString(int id)
        {
            var text = Value(id, "string").Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
                text = text.Substring(1, text.Length - 2);
            return text.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n").Replace("\\t", "\t");
        }

        /// <summary>
        /// The string formatted as Java's String.format would: %s, %d, %f and their %n$ forms.
        /// </summary>
        public string GetString(int id, params Java.Lang.Object[] formatArgs)
        {
            int next = 0;
            // Width and flags are ignored and a missing argument prints null, where Java's
            // String.format pads and throws on a missing argument.
            return Regex.Replace(GetString(id), @"%(?:(\d+)\$)?[-#+ 0,(]*\d*(?:\.(\d+))?([sdf%])", m =>
            {
                if (m.Groups[3].Value == "%")
                    return "%";
                int index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) - 1 : next++;
                var arg = index < formatArgs.Length ? formatArgs[index] : null;
                if (m.Groups[3].Value == "f" && arg is Java.Lang.Number number)
                    return number.DoubleValue().ToString("F" + (m.Groups[2].Success ? m.Groups[2].Value : "6"), CultureInfo.InvariantCulture);
                return arg?.ToString() ?? "null";
            });
        }

        public Android.Graphics.Color GetColor(int id, Theme theme) => new Android.Graphics.Color(ParseColor(Value(id, "color")));

        internal static int ParseColor(string text)
        {
            text = text.Trim().TrimStart('#');
            if (text.Length == 3 || text.Length == 4)
                text = string.Concat(text.Select(c => new string(c, 2)));
            uint argb = uint.Parse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return (int)(text.Length == 6 ? argb | 0xFF000000 : argb);
        }

        public float GetDimension(int id) => ParseDimension(Value(id, "dimen"), DisplayMetrics);

        public int GetDimensionPixelSize(int id)
        {
            float value = GetDimension(id);
            int size = (int)(value + 0.5f);
            return size != 0 ? size : value == 0 ? 0 : value > 0 ? 1 : -1;
        }

        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        internal static float ParseDimension(string text, DisplayMetrics metrics)
        {
            var match = Regex.Match(text.Trim(), @"^(-?[\d.]+)\s*(dp|dip|sp|px|pt|in|mm)?$");
            if (!match.Success)
                throw new NotFoundException("Not a dimension: " + text);
            float value = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            var unit = match.Groups[2].Value switch
            {
                "dp" or "dip" => ComplexUnitType.Dip,
                "sp" => ComplexUnitType.Sp,
                "pt" => ComplexUnitType.Pt,
                "in" => ComplexUnitType.In,
                "mm" => ComplexUnitType.Mm,
                _ => ComplexUnitType.Px,
            };
            return TypedValue.ApplyDimension(unit, value, metrics);
        }

        public int GetInteger(int id) => int.Parse(Value(id, "integer").Trim(), CultureInfo.InvariantCulture);

        public bool GetBoolean(int id) => bool.Parse(Value(id, "bool").Trim());

        /// <summary>
        /// A value written in a layout or style attribute: a literal, or a reference followed to its value.
        /// </summary>
        internal string Resolve(string text)
        {
            if (text == null || !text.StartsWith("@") || !text.Contains('/'))
                return text;
            int id = GetIdentifier(text.TrimStart('@', '+'), null, null);
            return id != 0 && values.ContainsKey(Entry(id)) ? Value(id, "value") : text;
        }

        [Register("android/content/res/Resources$Theme", DoNotGenerateAcw = true)]
        public sealed class Theme : Java.Lang.Object
        {
            internal Theme(Resources resources)
            {
                Resources = resources;
            }

            public Resources Resources { get; }

            public TypedArray ObtainStyledAttributes(int[] attrs) => ObtainStyledAttributes(null, attrs, 0, 0);

            /// <summary>
            /// Only values written in the attribute set are found: defStyleAttr, defStyleRes and
            /// the theme's own style are ignored, where Android falls back to them.
            /// </summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                return new TypedArray(Resources, attrs.Select(attr =>
                {
                    var name = Resources.names.TryGetValue(attr, out var entry) ? entry.Name : null;
                    return name == null || set == null ? null : Resources.Resolve(set.GetAttributeValue(null, name));
                }).ToArray());
            }
        }

        [Register("android/content/res/Resources$NotFoundException", DoNotGenerateAcw = true)]
        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string name) : base(name)
            {
            }

            /// <summary>
            /// The cause is dropped, while Android keeps it as the exception's cause.
            /// </summary>
            public NotFoundException(string name, Java.Lang.Exception cause) : base(name)
            {
            }
        }
    }

    /// <summary>
    /// The attribute values a styled-attributes call found, by index of the attribute asked for.
    /// </summary>
    [Register("android/content/res/TypedArray", DoNotGenerateAcw = true)]
    public class TypedArray : Java.Lang.Object
    {
        readonly Resources resources;
        readonly string[] values;

        internal TypedArray(Resources resources, string[] values)
        {
            this.resources = resources;
            this.values = values;
        }

        public int Length() => values.Length;

        public bool HasValue(int index) => values[index] != null;

        public string GetString(int index) => values[index];

        public bool GetBoolean(int index, bool defValue) => bool.TryParse(values[index], out var value) ? value : defValue;

        public int GetInt(int index, int defValue) => int.TryParse(values[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out var value) ? value : defValue;

        public int GetInteger(int index, int defValue) => GetInt(index, defValue);

        public float GetFloat(int index, float defValue) => float.TryParse(values[index], NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defValue;

        public int GetColor(int index, int defValue) => values[index] != null && values[index].StartsWith("#") ? Resources.ParseColor(values[index]) : defValue;

        public float GetDimension(int index, float defValue) => values[index] == null ? defValue : Resources.ParseDimension(values[index], resources.DisplayMetrics);

        /// <summary>
        /// Rounds only, where Android turns a nonzero size that rounds to zero into 1 or -1.
        /// </summary>
        public int GetDimensionPixelSize(int index, int defValue) => values[index] == null ? defValue : (int)(GetDimension(index, 0) + 0.5f);

        /// <summary>
        /// The id of a referenced resource that has no value of its own (a layout, a drawable);
        /// the default otherwise.
        /// </summary>
        public int GetResourceId(int index, int defValue)
        {
            var text = values[index];
            if (text == null || !text.StartsWith("@"))
                return defValue;
            int id = resources.GetIdentifier(text.TrimStart('@', '+'), null, null);
            return id == 0 ? defValue : id;
        }

        /// <summary>
        /// Does nothing; on Android the array returns to a pool and must not be used afterwards.
        /// </summary>
        public void Recycle()
        {
        }
    }

    [Register("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(int[][] states, int[] colors)
        {
            States = states;
            Colors = colors;
        }

        internal int[][] States { get; }

        internal int[] Colors { get; }

        public int DefaultColor => Colors.Length == 0 ? 0 : Colors[Colors.Length - 1];

        public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList(new[] { new int[0] }, new[] { (int)color });
    }
}
