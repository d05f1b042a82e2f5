// Stand-in for Android.Views.LayoutInflater (Mono.Android): reads the app's layout XML
// (Resources/layout/<name>.xml beside the app, the name found through the app's Resource class) and
// builds the views by tag name, with their ids and attributes; <include> and <merge> as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Java.Interop;

namespace Android.Views
{
    [Register("android/view/LayoutInflater", DoNotGenerateAcw = true)]
    public class LayoutInflater : Java.Lang.Object
    {
        internal const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        static readonly JniPeerMembers _members = new XAPeerMembers("android/view/LayoutInflater", typeof(LayoutInflater));
        static readonly string[] unqualifiedPrefixes = { "android.widget.", "android.view.", "android.webkit.", "android.app." };
        static readonly object gate = new object();
        static Dictionary<string, Type> viewTypes;
        static int indexedAssemblies;

        protected LayoutInflater(Context context)
        {
            Context = context;
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public Context Context { get; }

        /// <summary>
        /// Each call makes a new inflater, whereas Android returns the inflater the context holds
        /// as its layout inflater service.
        /// </summary>
        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public static LayoutInflater FromContext(Context context) => From(context);

        public virtual LayoutInflater CloneInContext(Context newContext) => new LayoutInflater(newContext);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var name = AppResources.LayoutName(resource)
                ?? throw new InflateException($"Resource ID #0x{resource:x} is not a layout of the app's Resource class");
            return Inflate(AppResources.LoadLayout(name), root, attachToRoot);
        }

        View Inflate(XElement element, ViewGroup root, bool attachToRoot)
        {
            if (element.Name.LocalName == "merge")
            {
                if (root == null || !attachToRoot)
                    throw new InflateException("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
                InflateChildren(element, root);
                return root;
            }

            var attrs = new XmlAttributeSet(element);
            var view = CreateView(element, attrs);
            ViewGroup.LayoutParams layoutParams = null;
            if (root != null)
            {
                layoutParams = root.GenerateLayoutParams(attrs);
                if (!attachToRoot)
                    view.LayoutParameters = layoutParams;
            }
            if (view is ViewGroup group)
                InflateChildren(element, group);
            view.FinishInflate();
            if (root != null && attachToRoot)
            {
                root.AddView(view, layoutParams);
                return root;
            }
            return view;
        }

        void InflateChildren(XElement parentElement, ViewGroup parent)
        {
            foreach (var element in parentElement.Elements())
            {
                switch (element.Name.LocalName)
                {
                    // These are skipped here. Android gives the enclosing view focus for
                    // requestFocus and sets a keyed tag on the parent for tag.
                    case "requestFocus":
                    case "tag":
                        continue;
                    case "include":
                        Include(element, parent);
                        continue;
                    case "merge":
                        throw new InflateException("<merge /> must be the root element");
                }
                var attrs = new XmlAttributeSet(element);
                var view = CreateView(element, attrs);
                var layoutParams = parent.GenerateLayoutParams(attrs);
                if (view is ViewGroup group)
                    InflateChildren(element, group);
                view.FinishInflate();
                parent.AddView(view, layoutParams);
            }
        }

        void Include(XElement element, ViewGroup parent)
        {
            var layout = element.Attribute("layout")?.Value
                ?? throw new InflateException("You must specify a layout in the include tag: <include layout=\"@layout/layoutID\" />");
            var included = AppResources.LoadLayout(AppResources.ReferenceName(layout));
            if (included.Name.LocalName == "merge")
            {
                InflateChildren(included, parent);
                return;
            }
            var attrs = new XmlAttributeSet(included);
            var view = CreateView(included, attrs);
            if (view is ViewGroup group)
                InflateChildren(included, group);
            view.FinishInflate();
            // The include tag's own id and layout_* attributes win over the included root's.
            var includeAttrs = new XmlAttributeSet(element);
            var id = includeAttrs.GetAttributeValue(AndroidNamespace, "id");
            if (id != null)
                view.Id = AppResources.ResolveId(id);
            var visibility = includeAttrs.GetAttributeValue(AndroidNamespace, "visibility");
            if (visibility != null)
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            var layoutParams = includeAttrs.GetAttributeValue(AndroidNamespace, "layout_width") != null
                ? parent.GenerateLayoutParams(includeAttrs)
                : parent.GenerateLayoutParams(attrs);
            parent.AddView(view, layoutParams);
        }

        View CreateView(XElement element, XmlAttributeSet attrs)
        {
            var tag = element.Name.LocalName;
            if (tag == "view")
                tag = element.Attribute("class")?.Value ?? "View";
            // A tag that matches no view class still inflates here: it becomes a FrameLayout if it
            // has child elements and a plain View otherwise. This covers a misspelt tag and an
            // include at the root, where Android throws InflateException.
            var type = FindViewType(tag) ?? (element.HasElements ? typeof(FrameLayout) : typeof(View));
            View view;
            try
            {
                view = Construct(type, attrs);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                // The constructor's own exception is rethrown with its stack trace, whereas
                // Android wraps it in an InflateException.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            // A view whose constructor didn't pass the attributes on still gets the id the layout gives it.
            var id = attrs.GetAttributeValue(AndroidNamespace, "id");
            if (id != null && view.Id == View.NoId)
                view.Id = AppResources.ResolveId(id);
            return view;
        }

        View Construct(Type type, IAttributeSet attrs)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var withAttrs = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet) }, null);
            if (withAttrs != null)
                return (View)withAttrs.Invoke(new object[] { Context, attrs });
            // Android uses only the (Context, IAttributeSet) constructor and fails without one.
            // This stub also accepts a (Context, IAttributeSet, int) constructor, passing 0 as the
            // style, or a (Context) one, which gets no attributes.
            var withStyle = type.GetConstructor(flags, null, new[] { typeof(Context), typeof(IAttributeSet), typeof(int) }, null);
            if (withStyle != null)
                return (View)withStyle.Invoke(new object[] { Context, attrs, 0 });
            var plain = type.GetConstructor(flags, null, new[] { typeof(Context) }, null)
                ?? throw new InflateException($"{type.FullName} has no (Context, IAttributeSet) constructor");
            return (View)plain.Invoke(new object[] { Context });
        }

        /// <summary>
        /// The view class for a layout tag: an unqualified tag names an android.widget, android.view or
        /// android.webkit class; a qualified one is matched against the Java names the classes are
        /// registered under, then against their C# names.
        /// </summary>
        static Type FindViewType(string tag)
        {
            lock (gate)
            {
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (viewTypes == null || assemblies.Length != indexedAssemblies)
                {
                    viewTypes = IndexViewTypes(assemblies);
                    indexedAssemblies = assemblies.Length;
                }
                if (tag.Contains('.'))
                    return viewTypes.TryGetValue(tag, out var qualified) ? qualified : null;
                // The prefixes are tried in this order, so android.view comes before
                // android.webkit and android.app. Android tries the view package last.
                foreach (var prefix in unqualifiedPrefixes)
                {
                    if (viewTypes.TryGetValue(prefix + tag, out var type))
                        return type;
                }
                return null;
            }
        }

        static Dictionary<string, Type> IndexViewTypes(Assembly[] assemblies)
        {
            // Names match regardless of case, so a textview tag finds TextView, whereas Android's
            // class lookup is case-sensitive.
            var javaNames = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
            var managedNames = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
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
                    if (type.IsAbstract || type.IsGenericTypeDefinition || !typeof(View).IsAssignableFrom(type))
                        continue;
                    var register = type.GetCustomAttribute<RegisterAttribute>(false);
                    if (register != null)
                        javaNames.TryAdd(register.Name.Replace('/', '.').Replace('$', '.'), type);
                    managedNames.TryAdd(type.FullName.Replace('+', '.'), type);
                }
            }
            foreach (var pair in managedNames)
                javaNames.TryAdd(pair.Key, pair.Value);
            return javaNames;
        }
    }

    /// <summary>
    /// A layout element's attributes, as the views' (Context, IAttributeSet) constructors read them.
    /// </summary>
    sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        readonly XAttribute[] attributes;

        internal XmlAttributeSet(XElement element)
        {
            attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
        }

        public int AttributeCount => attributes.Length;

        public string GetAttributeName(int index) => attributes[index].Name.LocalName;

        public string GetAttributeValue(int index) => attributes[index].Value;

        public string GetAttributeValue(string namespaceURI, string name)
        {
            return attributes.FirstOrDefault(a => a.Name == XName.Get(name, namespaceURI ?? string.Empty))?.Value;
        }

        public int GetAttributeResourceValue(string namespaceURI, string attribute, int defaultValue)
        {
            var value = GetAttributeValue(namespaceURI, attribute);
            if (value == null || !value.StartsWith("@", StringComparison.Ordinal))
                return defaultValue;
            var id = AppResources.Identifier(null, value.TrimStart('@', '+'));
            return id == 0 ? defaultValue : id;
        }

        public int GetAttributeIntValue(string namespaceURI, string attribute, int defaultValue)
        {
            // Only decimal text parses here. A value written in hexadecimal, such as 0x10, falls
            // back to the default, whereas Android reads it.
            return int.TryParse(GetAttributeValue(namespaceURI, attribute), out var value) ? value : defaultValue;
        }

        public bool GetAttributeBooleanValue(string namespaceURI, string attribute, bool defaultValue)
        {
            return bool.TryParse(GetAttributeValue(namespaceURI, attribute), out var value) ? value : defaultValue;
        }
    }

    [Register("android/view/InflateException", DoNotGenerateAcw = true)]
    public class InflateException : Exception
    {
        public InflateException(string message) : base(message)
        {
        }

        public InflateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
