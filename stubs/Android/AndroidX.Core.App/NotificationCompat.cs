// Stand-in for AndroidX.Core.App (androidx.core): NotificationCompat's builder and styles (they keep what they are
// given), NotificationManagerCompat (notifications are on, channels are kept, posted notifications are kept by
// id) and TaskStackBuilder.
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;

namespace AndroidX.Core.App
{
    public static class NotificationCompat
    {
        public const int PriorityDefault = 0;
        public const int PriorityHigh = 1;
        public const int PriorityMax = 2;
        public const int PriorityLow = -1;
        public const int VisibilityPrivate = 0;
        public const int VisibilityPublic = 1;
        public const int VisibilitySecret = -1;

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context, string channelId)
            {
                ChannelId = channelId;
            }

            public string ChannelId { get; }
            public int SmallIcon { get; private set; }
            public int Color { get; private set; }
            public string ContentTitle { get; private set; }
            public string ContentText { get; private set; }
            public bool AutoCancel { get; private set; }
            public int Visibility { get; private set; }
            public int Priority { get; private set; }
            public PendingIntent ContentIntent { get; private set; }
            public Style Style { get; private set; }
            public List<(int Icon, string Title, PendingIntent Intent)> Actions { get; } = new List<(int, string, PendingIntent)>();

            public Builder SetSmallIcon(int icon) { SmallIcon = icon; return this; }
            public Builder SetColor(int argb) { Color = argb; return this; }
            public Builder SetContentTitle(string title) { ContentTitle = title; return this; }
            public Builder SetContentText(string text) { ContentText = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { AutoCancel = autoCancel; return this; }
            public Builder SetVisibility(int visibility) { Visibility = visibility; return this; }
            public Builder SetPriority(int priority) { Priority = priority; return this; }
            public Builder SetContentIntent(PendingIntent intent) { ContentIntent = intent; return this; }
            public Builder SetStyle(Style style) { Style = style; return this; }
            public Builder AddAction(int icon, string title, PendingIntent intent) { Actions.Add((icon, title, intent)); return this; }

            /// <summary>
            /// Only ContentIntent and ChannelId reach the Notification in this stub, whereas
            /// AndroidX builds it from every setting given to the builder.
            /// </summary>
            public Notification Build() => new Notification { ContentIntent = ContentIntent, ChannelId = ChannelId };
        }

        public abstract class Style : Java.Lang.Object
        {
        }

        public class BigTextStyle : Style
        {
            public string Text { get; private set; }

            public BigTextStyle BigText(string text)
            {
                Text = text;
                return this;
            }
        }

        public class BigPictureStyle : Style
        {
            public Bitmap Picture { get; private set; }

            public BigPictureStyle BigPicture(Bitmap picture)
            {
                Picture = picture;
                return this;
            }
        }
    }

    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        static readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        static readonly Dictionary<int, Notification> posted = new Dictionary<int, Notification>();

        NotificationManagerCompat()
        {
        }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        /// <summary>
        /// The notifications posted, by id (stand-in only: what a test reads).
        /// </summary>
        public static IReadOnlyDictionary<int, Notification> Posted => posted;

        /// <summary>
        /// Always true in this stub, whereas AndroidX reports whether the user has blocked the
        /// app's notifications.
        /// </summary>
        public bool AreNotificationsEnabled() => true;

        public NotificationChannel GetNotificationChannel(string channelId) =>
            channels.TryGetValue(channelId, out var channel) ? channel : null;

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            // A channel with the same id is replaced whole in this stub, whereas Android keeps the
            // existing channel and changes only a few of its settings.
            channels[channel.Id] = channel;
        }

        public void Notify(int id, Notification notification)
        {
            posted[id] = notification;
        }

        public void Cancel(int id)
        {
            posted.Remove(id);
        }
    }

    public sealed class TaskStackBuilder : Java.Lang.Object
    {
        readonly Context context;
        readonly List<Intent> intents = new List<Intent>();

        TaskStackBuilder(Context context)
        {
            this.context = context;
        }

        public static TaskStackBuilder Create(Context context) => new TaskStackBuilder(context);

        public TaskStackBuilder AddNextIntentWithParentStack(Intent nextIntent)
        {
            // Only the given intent is added in this stub, whereas AndroidX also adds the
            // activity's parent activities declared in the manifest.
            intents.Add(nextIntent);
            return this;
        }

        public PendingIntent GetPendingIntent(int requestCode, int flags) =>
            PendingIntent.GetActivities(context, requestCode, intents.ToArray(), (PendingIntentFlags)flags);
    }
}
