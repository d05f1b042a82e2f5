// Stand-in for the Android system's part in running an app (no counterpart in Mono.Android): it
// creates the Application, with the device's locale (ru-RU) as the process's culture, and calls
// OnCreate, starts activities for intents and runs their lifecycle (a start asked for while another
// activity is launched runs after that launch), keeps the back stack and the dialogs shown, hands
// out system services and delivers broadcasts to the app's receivers. A test or the example drives
// the app through it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Java.Interop;

namespace Android.App
{
    public static class AndroidHost
    {
        // The main thread's turn: work posted to it from other threads waits while the host runs a lifecycle step.
        static readonly object gate = Xamarin.Essentials.MainThread.Gate;
        static readonly List<Activity> stack = new List<Activity>();
        static readonly HashSet<Activity> launching = new HashSet<Activity>();
        static readonly Queue<(Context From, Intent Intent, int? RequestCode)> pending = new Queue<(Context, Intent, int?)>();
        static readonly List<Dialog> dialogs = new List<Dialog>();
        static readonly List<Intent> externalIntents = new List<Intent>();
        static readonly HashSet<Activity> killed = new HashSet<Activity>();
        static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
        static readonly Dictionary<string, string> serviceClasses = new Dictionary<string, string>
        {
            [Context.ActivityService] = "android/app/ActivityManager",
            [Context.AlarmService] = "android/app/AlarmManager",
            [Context.ClipboardService] = "android/content/ClipboardManager",
            [Context.ConnectivityService] = "android/net/ConnectivityManager",
            [Context.InputMethodService] = "android/view/inputmethod/InputMethodManager",
            [Context.LocationService] = "android/location/LocationManager",
            [Context.NotificationService] = "android/app/NotificationManager",
            [Context.PowerService] = "android/os/PowerManager",
            [Context.VibratorService] = "android/os/Vibrator",
            [Context.WifiService] = "android/net/wifi/WifiManager",
            [Context.WindowService] = "android/view/WindowManager",
        };

        static Assembly appAssembly;
        static string resourceDirectory;
        static string packageName;
        static Resources resources;
        static Resources.Theme theme;

        /// <summary>
        /// The app's res/ folder: by default the Resources folder copied beside the app, else the one
        /// beside the first AndroidManifest.xml found in the run's directory, its parents or their subfolders.
        /// </summary>
        public static string ResourceDirectory
        {
            get => resourceDirectory ??= FindResourceDirectory();
            set
            {
                resourceDirectory = value;
                resources = null;
            }
        }

        /// <summary>
        /// The package the app's manifest declares (else one made from the app's name).
        /// </summary>
        public static string PackageName
        {
            get => packageName ??= ReadPackageName();
            set => packageName = value;
        }

        public static Resources Resources => resources ??= new Resources(FindResourceClass(), ResourceDirectory);

        internal static Resources.Theme Theme => theme ??= Resources.NewTheme();

        public static PackageManager PackageManager { get; } = new PackageManager();

        public static Application Application { get; private set; }

        /// <summary>
        /// The status the app exited with (JavaSystem.Exit, Process.KillProcess), or null while it runs.
        /// </summary>
        public static int? ExitCode { get; private set; }

        /// <summary>
        /// The activity on top of the back stack (the one the user sees), or null.
        /// </summary>
        public static Activity CurrentActivity
        {
            get
            {
                lock (gate)
                    return stack.LastOrDefault();
            }
        }

        /// <summary>
        /// The back stack, bottom first.
        /// </summary>
        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (gate)
                    return stack.ToList();
            }
        }

        /// <summary>
        /// The dialogs showing, the top one last.
        /// </summary>
        public static IReadOnlyList<Dialog> Dialogs
        {
            get
            {
                lock (gate)
                    return dialogs.ToList();
            }
        }

        /// <summary>
        /// Intents the app started that none of its activities handles (a browser, the settings).
        /// </summary>
        public static IReadOnlyList<Intent> ExternalIntents
        {
            get
            {
                lock (gate)
                    return externalIntents.ToList();
            }
        }

        /// <summary>
        /// The app's launcher activity (MainLauncher = true), or null.
        /// </summary>
        public static Type LauncherActivity => ActivityTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        /// <summary>
        /// Creates the app's Application class (the one marked [Application], else Application itself)
        /// as Android does, makes it Application.Context and calls OnCreate.
        /// </summary>
        public static Application StartApplication(Assembly assembly)
        {
            using (Xamarin.Essentials.MainThread.Enter())
            {
                UseAssembly(assembly);
                var type = LoadableTypes(assembly).FirstOrDefault(t => typeof(Application).IsAssignableFrom(t)
                    && t.GetCustomAttribute<ApplicationAttribute>() != null) ?? typeof(Application);
                UseAppHome();
                UseDeviceLocale();
                var application = (Application)Create(type);
                Application = application;
                Application.SetContext(application);
                ExitCode = null;
                application.OnCreate();
                return application;
            }
        }

        /// <summary>
        /// As on a device, HOME is a folder of the app's own, so the app's personal folder
        /// (Environment.SpecialFolder.Personal, HOME/Documents here) is there and its own.
        /// </summary>
        static void UseAppHome()
        {
            var home = Path.Combine(Path.GetTempPath(), $"lanmerio-home-{Environment.ProcessId}");
            Directory.CreateDirectory(Path.Combine(home, "Documents"));
            Environment.SetEnvironmentVariable("HOME", home);
        }

        /// <summary>
        /// As on a device, the phone's locale (ru-RU) is the process's culture, for numbers, dates and texts.
        /// </summary>
        static void UseDeviceLocale()
        {
            var locale = CultureInfo.GetCultureInfo("ru-RU");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = locale;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = locale;
        }

        /// <summary>
        /// Starts the launcher activity as the home screen does; gives the activity on top afterwards.
        /// </summary>
        public static Activity Launch()
        {
            var launcher = LauncherActivity ?? throw new InvalidOperationException("The app declares no MainLauncher activity.");
            var intent = new Intent(Application.Context, launcher).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
            intent.AddFlags(ActivityFlags.NewTask);
            ExitCode = null;
            StartActivity(null, intent, null);
            return CurrentActivity;
        }

        /// <summary>
        /// Starts the activity the intent names, as Context.StartActivity does (from outside the app, so a
        /// killed app's process starts again); gives the activity on top afterwards.
        /// </summary>
        public static Activity StartActivity(Intent intent)
        {
            ExitCode = null;
            StartActivity(Application.Context, intent, null);
            return CurrentActivity;
        }

        /// <summary>
        /// Runs the work on the main thread, between the app's own steps (as a test reads the screens).
        /// </summary>
        public static T OnMainThread<T>(Func<T> work)
        {
            using (Xamarin.Essentials.MainThread.Enter())
                return work();
        }

        /// <summary>
        /// Presses Back: the top dialog gets it if one shows (its key listener first, as the key's
        /// release), else the top activity.
        /// </summary>
        public static void PressBack()
        {
            Dialog dialog;
            Activity activity;
            lock (gate)
            {
                dialog = dialogs.LastOrDefault();
                activity = stack.LastOrDefault();
            }
            using (Xamarin.Essentials.MainThread.Enter())
            {
                if (dialog != null)
                {
                    if (dialog.OnKeyListener?.OnKey(dialog, Android.Views.Keycode.Back, new Android.Views.KeyEvent(Android.Views.KeyEventActions.Up, Android.Views.Keycode.Back)) != true)
                        dialog.OnBackPressed();
                }
                else
                    activity?.OnBackPressed();
            }
        }

        internal static void StartActivity(Context from, Intent intent, int? requestCode)
        {
            using (Xamarin.Essentials.MainThread.Enter())
            {
                // As on Android, a start asked for while an activity is launched (in its OnCreate) runs after that launch.
                if (launching.Count > 0)
                {
                    pending.Enqueue((from, intent, requestCode));
                    return;
                }
                // The work a killed process left running starts nothing: its process is gone.
                if (ExitCode != null || from is Activity starter && killed.Contains(starter))
                    return;
                var type = ResolveActivity(intent);
                if (type == null)
                {
                    externalIntents.Add(intent);
                    return;
                }
                var previous = stack.LastOrDefault();
                var launchMode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
                var existing = stack.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
                var cleared = new List<Activity>();
                if (intent.Flags.HasFlag(ActivityFlags.ClearTask) && intent.Flags.HasFlag(ActivityFlags.NewTask))
                {
                    cleared.AddRange(stack);
                    existing = null;
                }
                else if (existing != null && (launchMode == LaunchMode.SingleTask || launchMode == LaunchMode.SingleInstance
                    || intent.Flags.HasFlag(ActivityFlags.ClearTop)))
                {
                    cleared.AddRange(stack.Skip(stack.IndexOf(existing) + 1));
                    if (launchMode == LaunchMode.Multiple && !intent.Flags.HasFlag(ActivityFlags.SingleTop))
                    {
                        cleared.Add(existing);
                        existing = null;
                    }
                }
                else if (existing != null && existing == previous
                    && (launchMode == LaunchMode.SingleTop || intent.Flags.HasFlag(ActivityFlags.SingleTop)))
                {
                    // delivered to the one on top
                }
                else
                {
                    existing = null;
                }

                if (existing != null)
                {
                    foreach (var activity in Enumerable.Reverse(cleared))
                        Destroy(activity);
                    if (existing.State == ActivityState.Resumed)
                        existing.PerformPause();
                    existing.PerformNewIntent(intent);
                    BringForward(existing);
                    return;
                }

                var started = (Activity)Create(type);
                Attach(started, intent);
                if (requestCode.HasValue && from is Activity caller)
                    started.ResultTarget = (caller, requestCode.Value);
                foreach (var activity in cleared)
                    activity.MarkFinishing();
                stack.Add(started);
                if (previous?.State == ActivityState.Resumed)
                    previous.PerformPause();
                launching.Add(started);
                try
                {
                    started.PerformCreate(null);
                    if (!started.IsFinishing && started.State == ActivityState.Created)
                        started.PerformStart();
                    if (!started.IsFinishing && stack.LastOrDefault() == started && started.State == ActivityState.Started)
                        started.PerformResume();
                    else if (!started.IsFinishing && started.State == ActivityState.Started)
                        started.PerformStop();
                }
                finally
                {
                    launching.Remove(started);
                }
                if (started.IsFinishing)
                    Destroy(started);
                else if (previous != null && stack.Contains(previous) && (previous.State == ActivityState.Paused || previous.State == ActivityState.Started))
                    previous.PerformStop();
                foreach (var activity in Enumerable.Reverse(cleared))
                    Destroy(activity);
                while (pending.Count > 0)
                {
                    var next = pending.Dequeue();
                    StartActivity(next.From, next.Intent, next.RequestCode);
                }
            }
        }

        internal static void Finish(Activity activity)
        {
            using (Xamarin.Essentials.MainThread.Enter())
            {
                if (launching.Contains(activity))
                    return;
                Destroy(activity);
            }
        }

        internal static void FinishAll()
        {
            using (Xamarin.Essentials.MainThread.Enter())
            {
                foreach (var activity in Enumerable.Reverse(stack.ToList()))
                {
                    activity.MarkFinishing();
                    Destroy(activity);
                }
            }
        }

        /// <summary>
        /// The app's process ends: every activity is destroyed and the dialogs go.
        /// </summary>
        internal static void KillProcess(int status)
        {
            using (Xamarin.Essentials.MainThread.Enter())
            {
                dialogs.Clear();
                killed.UnionWith(stack);
                FinishAll();
                ExitCode = status;
            }
        }

        /// <summary>
        /// Takes the activity down (pause, stop, destroy as its state needs) and out of the stack;
        /// when it was on top, its result goes to the activity that asked for it and the one below resumes.
        /// </summary>
        static void Destroy(Activity activity)
        {
            int index = stack.IndexOf(activity);
            if (index < 0)
                return;
            bool wasTop = index == stack.Count - 1;
            if (activity.State == ActivityState.Resumed)
                activity.PerformPause();
            stack.RemoveAt(index);
            if (activity.ResultTarget is { } target && stack.Contains(target.Caller))
                target.Caller.PerformActivityResult(target.RequestCode, activity.ResultCode, activity.ResultData);
            if (wasTop && stack.Count > 0 && !launching.Contains(stack[stack.Count - 1]))
                BringForward(stack[stack.Count - 1]);
            if (activity.State == ActivityState.Started || activity.State == ActivityState.Paused)
                activity.PerformStop();
            if (activity.State != ActivityState.Initialized)
                activity.PerformDestroy();
            activity.State = ActivityState.Destroyed;
        }

        static void BringForward(Activity activity)
        {
            if (activity.State == ActivityState.Stopped)
                activity.PerformRestart();
            if (activity.State == ActivityState.Started || activity.State == ActivityState.Paused)
                activity.PerformResume();
        }

        static void Attach(Activity activity, Intent intent)
        {
            activity.Intent = intent;
            activity.Application = Application;
            activity.AttachBase(Application ?? Application.Context);
            var label = activity.GetType().GetCustomAttribute<ActivityAttribute>()?.Label;
            if (label != null)
                activity.Title = ResolveText(label);
        }

        static string ResolveText(string text)
        {
            try
            {
                int id = text.StartsWith("@") ? Resources.GetIdentifier(text.Substring(1), null, null) : 0;
                return id != 0 ? Resources.GetString(id) : text;
            }
            catch (Resources.NotFoundException)
            {
                return text;
            }
        }

        /// <summary>
        /// The app's activity for the intent: the class its component names, else one whose intent
        /// filter takes its action (the launcher for MAIN); null when none in the app does.
        /// </summary>
        static Type ResolveActivity(Intent intent)
        {
            if (intent.Component != null)
            {
                var type = Java.Lang.Class.TypeOf(intent.Component.ClassName);
                if (type == null || !typeof(Activity).IsAssignableFrom(type))
                    return null;
                UseAssembly(type.Assembly);
                return type;
            }
            if (intent.Action == null || (intent.Package != null && intent.Package != PackageName))
                return null;
            if (intent.Action == Intent.ActionMain && intent.HasCategory(Intent.CategoryLauncher))
                return LauncherActivity;
            return ActivityTypes().FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>().Any(f => Matches(f, intent)));
        }

        static bool Matches(IntentFilterAttribute filter, Intent intent)
        {
            if (!filter.Actions.Contains(intent.Action))
                return false;
            var scheme = intent.Data?.Scheme;
            var schemes = (filter.DataSchemes ?? new string[0]).Concat(filter.DataScheme == null ? new string[0] : new[] { filter.DataScheme }).ToList();
            if (schemes.Count > 0 && (scheme == null || !schemes.Contains(scheme)))
                return false;
            var hosts = (filter.DataHosts ?? new string[0]).Concat(filter.DataHost == null ? new string[0] : new[] { filter.DataHost }).ToList();
            return hosts.Count == 0 || hosts.Contains(intent.Data?.Host);
        }

        /// <summary>
        /// Delivers the broadcast to the app's receivers whose [IntentFilter] takes its action, each a new
        /// instance, as for receivers the manifest declares.
        /// </summary>
        public static void SendBroadcast(Intent intent)
        {
            SendBroadcast(Application.Context, intent);
        }

        internal static void SendBroadcast(Context from, Intent intent)
        {
            var receivers = LoadableTypes(appAssembly).Where(t => typeof(BroadcastReceiver).IsAssignableFrom(t) && !t.IsAbstract
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
            using (Xamarin.Essentials.MainThread.Enter())
                foreach (var type in receivers.ToList())
                    ((BroadcastReceiver)Create(type)).OnReceive(Application.Context ?? from, intent);
        }

        internal static void DialogShown(Dialog dialog)
        {
            lock (gate)
            {
                dialogs.Remove(dialog);
                dialogs.Add(dialog);
            }
        }

        internal static void DialogDismissed(Dialog dialog)
        {
            lock (gate)
                dialogs.Remove(dialog);
        }

        /// <summary>
        /// Every permission the app asks for is granted.
        /// </summary>
        internal static Permission CheckPermission(string permission) => Permission.Granted;

        /// <summary>
        /// The process's one service of that name: a peer of the service's Java class, made through the
        /// class bound to it; null when no assembly binds it.
        /// </summary>
        internal static Java.Lang.Object GetSystemService(string name)
        {
            lock (gate)
            {
                if (services.TryGetValue(name, out var service))
                    return service;
                if (!serviceClasses.TryGetValue(name, out var jniName))
                    return null;
                service = JniHost.NewBoundPeer(jniName) as Java.Lang.Object;
                if (service != null)
                    services[name] = service;
                return service;
            }
        }

        static object Create(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (type.GetConstructor(flags, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null) != null)
                return Activator.CreateInstance(type, flags, null, new object[] { JniHost.NewHandle(), JniHandleOwnership.DoNotTransfer }, null);
            return Activator.CreateInstance(type, nonPublic: true);
        }

        static void UseAssembly(Assembly assembly)
        {
            if (appAssembly == assembly || assembly == typeof(AndroidHost).Assembly)
                return;
            appAssembly = assembly;
            resources = null;
            theme = null;
        }

        static IEnumerable<Type> ActivityTypes()
        {
            return LoadableTypes(appAssembly).Where(t => typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract);
        }

        static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            if (assembly == null)
                return Enumerable.Empty<Type>();
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        static Type FindResourceClass()
        {
            return LoadableTypes(appAssembly).Where(t => t.Name == "Resource" && t.GetNestedType("Id") != null)
                .OrderBy(t => t.FullName.Length).FirstOrDefault();
        }

        /// <summary>
        /// The Resources folder copied beside the app, else the one beside the manifest.
        /// </summary>
        static string FindResourceDirectory()
        {
            var beside = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (Directory.Exists(Path.Combine(beside, "values")))
                return beside;
            var manifest = FindManifest();
            return manifest == null ? null : Path.Combine(Path.GetDirectoryName(manifest), "Resources");
        }

        /// <summary>
        /// The first AndroidManifest.xml with a Resources folder beside it, in the run's directory, its
        /// parents or their subfolders.
        /// </summary>
        static string FindManifest()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                foreach (var candidate in new[] { dir }.Concat(dir.EnumerateDirectories()))
                {
                    var manifest = Path.Combine(candidate.FullName, "AndroidManifest.xml");
                    if (File.Exists(manifest) && Directory.Exists(Path.Combine(candidate.FullName, "Resources")))
                        return manifest;
                }
            }
            return null;
        }

        static string ReadPackageName()
        {
            var manifest = FindManifest();
            var declared = manifest != null ? (string)XDocument.Load(manifest).Root?.Attribute("package") : null;
            return declared ?? appAssembly?.GetName().Name.ToLowerInvariant() ?? "app";
        }
    }
}
