// Stand-in for the Firebase bindings (Firebase.Common, Firebase.Analytics, Firebase.Messaging): the
// app object, an analytics instance that records what it is told, and the messaging service with
// the messages it is handed (RemoteMessage over a data map). Nothing reaches Google's servers.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Firebase.Messaging
{
    /// <summary>
    /// Delivers message intents to OnMessageReceived: HandleIntent copies each extra, as text, into
    /// a RemoteMessage, whose id and notification are then read back from that same data map.
    /// </summary>
    [Register("com/google/firebase/messaging/FirebaseMessagingService", DoNotGenerateAcw = true)]
    public class FirebaseMessagingService : Service
    {
        public FirebaseMessagingService()
        {
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        public virtual void OnNewToken(string token)
        {
        }

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        /// <summary>
        /// A message intent: its extras become the message handed to OnMessageReceived.
        /// </summary>
        public virtual void HandleIntent(Intent intent)
        {
            // Any intent with extras becomes a message, whatever its action; Firebase dispatches
            // by action and also handles token and deleted-messages intents.
            var extras = intent?.Extras;
            if (extras == null)
                return;
            var builder = new RemoteMessage.Builder("MessagingService");
            foreach (string key in extras.KeySet())
                builder.AddData(key, extras.Get(key)?.ToString());
            OnMessageReceived(builder.Build());
        }
    }

    [Register("com/google/firebase/messaging/RemoteMessage", DoNotGenerateAcw = true)]
    public sealed class RemoteMessage : Java.Lang.Object
    {
        RemoteMessage(string to, IDictionary<string, string> data)
        {
            To = to;
            Data = data;
        }

        public string To { get; }

        /// <summary>
        /// The message's data payload.
        /// </summary>
        public IDictionary<string, string> Data { get; }

        public string MessageId => Value("google.message_id") ?? Value("message_id");

        /// <summary>
        /// The notification payload (the gcm.n.* keys), or null when the message has none.
        /// </summary>
        public Notification GetNotification()
        {
            if (!Data.Keys.Any(k => k.StartsWith("gcm.n.") || k.StartsWith("gcm.notification.")))
                return null;
            return new Notification(Value("gcm.n.title") ?? Value("gcm.notification.title"),
                Value("gcm.n.body") ?? Value("gcm.notification.body"),
                Value("gcm.n.image") ?? Value("gcm.notification.image"));
        }

        string Value(string key)
        {
            return Data.TryGetValue(key, out var value) ? value : null;
        }

        [Register("com/google/firebase/messaging/RemoteMessage$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            readonly string to;
            readonly Dictionary<string, string> data = new Dictionary<string, string>();

            public Builder(string to)
            {
                this.to = to;
            }

            public Builder AddData(string key, string value)
            {
                data[key] = value;
                return this;
            }

            public RemoteMessage Build()
            {
                return new RemoteMessage(to, new Dictionary<string, string>(data));
            }
        }

        [Register("com/google/firebase/messaging/RemoteMessage$Notification", DoNotGenerateAcw = true)]
        public class Notification : Java.Lang.Object
        {
            readonly string image;

            internal Notification(string title, string body, string image)
            {
                Title = title;
                Body = body;
                this.image = image;
            }

            public string Title { get; }

            public string Body { get; }

            public global::Android.Net.Uri ImageUrl => image == null ? null : global::Android.Net.Uri.Parse(image);
        }
    }
}
