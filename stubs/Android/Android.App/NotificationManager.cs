// Stand-in for Android.App.NotificationManager, NotificationChannel, Notification and PendingIntent
// (Mono.Android): notifications the app posts, kept by id so a run can see them, and the intents
// they start when sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public class NotificationManager : Java.Lang.Object
    {
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();

        protected NotificationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public static NotificationManager FromContext(Context context) => context.GetSystemService(Context.NotificationService) as NotificationManager;

        /// <summary>
        /// The notifications showing, by id.
        /// </summary>
        public IReadOnlyDictionary<int, Notification> Posted
        {
            get
            {
                lock (posted)
                    return new Dictionary<int, Notification>(posted);
            }
        }

        /// <summary>
        /// Always true, while Android reports whether the user has blocked the app's notifications.
        /// </summary>
        public bool AreNotificationsEnabled() => true;

        public NotificationChannel GetNotificationChannel(string channelId)
        {
            lock (channels)
                return channels.TryGetValue(channelId, out var channel) ? channel : null;
        }

        public IList<NotificationChannel> NotificationChannels
        {
            get
            {
                lock (channels)
                    return channels.Values.ToList();
            }
        }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // A channel whose id already exists is ignored, while Android updates that channel's
            // name and description.
            lock (channels)
                channels.TryAdd(channel.Id, channel);
        }

        public void Notify(int id, Notification notification)
        {
            lock (posted)
                posted[id] = notification;
        }

        public void Cancel(int id)
        {
            lock (posted)
                posted.Remove(id);
        }

        public void CancelAll()
        {
            lock (posted)
                posted.Clear();
        }
    }

    public enum NotificationImportance
    {
        Unspecified = -1000,
        None = 0,
        Min = 1,
        Low = 2,
        Default = 3,
        High = 4,
        Max = 5,
    }

    [Register("android/app/NotificationChannel", DoNotGenerateAcw = true)]
    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, NotificationImportance importance)
        {
            Id = id;
            Name = name;
            Importance = importance;
        }

        public string Id { get; }

        public string Name { get; set; }

        public string Description { get; set; }

        public NotificationImportance Importance { get; set; }
    }

    /// <summary>
    /// A built notification: what it shows is in Extras (android.title, android.text, …), the intent
    /// a tap sends in ContentIntent.
    /// </summary>
    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public class Notification : Java.Lang.Object
    {
        public Notification()
        {
        }

        public Bundle Extras { get; set; } = new Bundle();

        public PendingIntent ContentIntent { get; set; }

        public string ChannelId { get; set; }
    }

    [Flags]
    public enum PendingIntentFlags
    {
        OneShot = 0x40000000,
        NoCreate = 0x20000000,
        CancelCurrent = 0x10000000,
        UpdateCurrent = 0x08000000,
        Immutable = 0x04000000,
        Mutable = 0x02000000,
    }

    /// <summary>
    /// Intents the system starts for the app later (when a notification is tapped); Send starts them.
    /// </summary>
    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Intent[] intents;

        PendingIntent(Context context, int requestCode, Intent[] intents, PendingIntentFlags flags)
        {
            Context = context;
            RequestCode = requestCode;
            this.intents = intents;
            Flags = flags;
        }

        public Context Context { get; }

        public int RequestCode { get; }

        public PendingIntentFlags Flags { get; }

        public IReadOnlyList<Intent> Intents => intents;

        public string CreatorPackage => AndroidHost.PackageName;

        /// <summary>
        /// Flags are ignored and a new object is always made, while Android matches an existing one
        /// by request code and intent, returning null for NoCreate when none exists and updating
        /// extras for UpdateCurrent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags)
        {
            return new PendingIntent(context, requestCode, new[] { intent }, flags);
        }

        public static PendingIntent GetActivities(Context context, int requestCode, Intent[] intents, PendingIntentFlags flags)
        {
            return new PendingIntent(context, requestCode, intents, flags);
        }

        /// <summary>
        /// Starts the intents in order, as a tap on the notification does; the last ends on top.
        /// </summary>
        public void Send()
        {
            foreach (var intent in intents)
                AndroidHost.StartActivity(new Intent(intent).AddFlags(ActivityFlags.NewTask));
        }
    }
}
