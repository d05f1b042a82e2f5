// Stand-in for Android.Content.Intent, IntentFilter, ComponentName and ActivityFlags (Mono.Android):
// a request to start a component, with its action, data, target class, flags and extras.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.Content
{
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("android/content/Intent", typeof(Intent));

        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string ActionSendto = "android.intent.action.SENDTO";
        public const string CategoryDefault = "android.intent.category.DEFAULT";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryLauncher = "android.intent.category.LAUNCHER";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraEmail = "android.intent.extra.EMAIL";

        readonly HashSet<string> categories = new HashSet<string>();
        Bundle extras;

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Context packageContext, Type type)
        {
            SetClass(packageContext, type);
        }

        public Intent(Intent o)
        {
            Action = o.Action;
            Data = o.Data;
            Type = o.Type;
            Component = o.Component;
            Package = o.Package;
            Flags = o.Flags;
            categories.UnionWith(o.categories);
            if (o.extras != null)
                extras = new Bundle(o.extras);
        }

        protected Intent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override JniPeerMembers JniPeerMembers => _members;

        public string Action { get; private set; }

        public Android.Net.Uri Data { get; private set; }

        public string DataString => Data?.ToString();

        public string Type { get; private set; }

        public ComponentName Component { get; private set; }

        public string Package { get; private set; }

        public ActivityFlags Flags { get; private set; }

        public ICollection<string> Categories => categories.Count == 0 ? null : categories.ToList();

        /// <summary>
        /// A copy of the extras, or null when there are none.
        /// </summary>
        public Bundle Extras => extras == null ? null : new Bundle(extras);

        public static Intent MakeRestartActivityTask(ComponentName mainActivity)
        {
            var intent = new Intent(ActionMain);
            intent.Component = mainActivity;
            intent.AddCategory(CategoryLauncher);
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
            return intent;
        }

        /// <summary>
        /// This stub gives back the target itself. Android builds a new chooser intent that carries
        /// the target and the title as extras.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => target;

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        /// <summary>
        /// Any type already set is kept in this stub. Android's setData clears it.
        /// </summary>
        public Intent SetData(Android.Net.Uri data)
        {
            Data = data;
            return this;
        }

        /// <summary>
        /// Any data already set is kept in this stub. Android's setType clears it.
        /// </summary>
        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public Intent SetPackage(string packageName)
        {
            Package = packageName;
            return this;
        }

        public Intent SetComponent(ComponentName component)
        {
            Component = component;
            return this;
        }

        public Intent SetClass(Context packageContext, Type type)
        {
            Component = new ComponentName(packageContext, type);
            return this;
        }

        public Intent SetFlags(ActivityFlags flags)
        {
            Flags = flags;
            return this;
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent AddCategory(string category)
        {
            categories.Add(category);
            return this;
        }

        public bool HasCategory(string category) => categories.Contains(category);

        Bundle Writable => extras ??= new Bundle();

        public Intent PutExtras(Bundle extras)
        {
            Writable.PutAll(extras);
            return this;
        }

        public Intent PutExtras(Intent src)
        {
            if (src.extras != null)
                Writable.PutAll(src.extras);
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            Writable.PutString(name, value);
            return this;
        }

        public Intent PutExtra(string name, int value)
        {
            Writable.PutInt(name, value);
            return this;
        }

        public Intent PutExtra(string name, long value)
        {
            Writable.PutLong(name, value);
            return this;
        }

        public Intent PutExtra(string name, bool value)
        {
            Writable.PutBoolean(name, value);
            return this;
        }

        public Intent PutExtra(string name, double value)
        {
            Writable.PutDouble(name, value);
            return this;
        }

        public Intent PutExtra(string name, Bundle value)
        {
            Writable.PutBundle(name, value);
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            Writable.PutParcelable(name, value);
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Writable.PutStringArray(name, value);
            return this;
        }

        public bool HasExtra(string name) => extras?.ContainsKey(name) ?? false;

        public void RemoveExtra(string name) => extras?.Remove(name);

        public string GetStringExtra(string name) => extras?.GetString(name);

        public int GetIntExtra(string name, int defaultValue) => extras?.GetInt(name, defaultValue) ?? defaultValue;

        public long GetLongExtra(string name, long defaultValue) => extras?.GetLong(name, defaultValue) ?? defaultValue;

        public bool GetBooleanExtra(string name, bool defaultValue) => extras?.GetBoolean(name, defaultValue) ?? defaultValue;

        public Bundle GetBundleExtra(string name) => extras?.GetBundle(name);

        /// <summary>
        /// Type, package and flags are left out of this text. Android's Intent.toString also lists
        /// them when they are set.
        /// </summary>
        public override string ToString()
        {
            return "Intent { " + string.Join(" ", new[]
            {
                Action == null ? null : "act=" + Action,
                categories.Count == 0 ? null : "cat=[" + string.Join(",", categories) + "]",
                Data == null ? null : "dat=" + Data,
                Component == null ? null : "cmp=" + Component.FlattenToShortString(),
                extras == null ? null : "(has extras)",
            }.Where(p => p != null)) + " }";
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        NoHistory = 0x40000000,
        SingleTop = 0x20000000,
        NewTask = 0x10000000,
        MultipleTask = 0x08000000,
        ClearTop = 0x04000000,
        ForwardResult = 0x02000000,
        ExcludeFromRecents = 0x00800000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ClearTask = 0x00008000,
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        /// <summary>
        /// Nulls are kept in this stub. Android throws NullPointerException for a null package or
        /// class name, which also covers a null context in the constructors below.
        /// </summary>
        public ComponentName(string pkg, string cls)
        {
            PackageName = pkg;
            ClassName = cls;
        }

        public ComponentName(Context pkg, string cls) : this(pkg?.PackageName, cls)
        {
        }

        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName, Java.Lang.Class.FromType(cls).Name)
        {
        }

        public string PackageName { get; }

        public string ClassName { get; }

        public string ShortClassName => PackageName != null && ClassName.StartsWith(PackageName + ".") ? ClassName.Substring(PackageName.Length) : ClassName;

        public string FlattenToShortString() => PackageName + "/" + ShortClassName;

        public override string ToString() => "ComponentInfo{" + PackageName + "/" + ClassName + "}";

        public override bool Equals(object obj) => obj is ComponentName other && other.PackageName == PackageName && other.ClassName == ClassName;

        public override int GetHashCode() => (PackageName, ClassName).GetHashCode();
    }

    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        readonly List<string> categories = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            AddAction(action);
        }

        public int Priority { get; set; }

        /// <summary>
        /// Duplicates are added again in this stub, so CountActions can count one action twice.
        /// Android's IntentFilter skips an action or category it already has.
        /// </summary>
        public void AddAction(string action) => actions.Add(action);

        public void AddCategory(string category) => categories.Add(category);

        public bool HasAction(string action) => actions.Contains(action);

        public int CountActions() => actions.Count;

        public string GetAction(int index) => actions[index];
    }
}
