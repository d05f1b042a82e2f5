/*
 * Receives Firebase push messages and shows them as system notifications. HandleIntent rebuilds a
 * RemoteMessage from the raw intent extras and, when it has a message id, handles it here instead
 * of in the Firebase base class. OnMessageReceived then starts BuildNotification without awaiting
 * it. BuildNotification reads title, text, link, image, unique key and buttons from the data map,
 * falling back to the notification payload. It builds tap and button intents that open
 * StartActivity, raises the launcher badge count kept in the cache and posts the notification.
 * Services come from the DryIoc container on each access, because Android creates this service
 * itself.
 */
using Android.App;
using Android.Content;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AsyncAwaitBestPractices;
using Lanmerio.Common.Analytics.AppCenter;
using Lanmerio.Common.Cache;
using Lanmerio.Common.DependencyInjection;
using Lanmerio.Common.Logs;
using Lanmerio.Common.PersonalCabinet.Authorization.AuthPush;
using Lanmerio.Common.PushNotifications.DTO;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Firebase.Messaging;
using Lanmerio.Common.Analytics.Loymax;
using Cloud.Mellelia.Mobile_sdk;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DryIoc;
using ME.Leolin.Shortcutbadger;

namespace Lanmerio.Android.Firebase
{
    /// <summary>
    /// Registered with the Firebase messaging action so that push messages are delivered to this
    /// service; it is not exported, so only this app can start it.
    /// </summary>
    [Service(Exported = false), IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FirebasePushNotificationsService : FirebaseMessagingService
    {
        private const string Tag = "FirebasePushNotificationsService";

        // Shared by all instances and incremented atomically, so concurrent notification builds
        // never get the same request code; the counter starts over with the process.
        private static int _pendingIntentRequestCode;
        
        // Each of these properties resolves from the container on every access instead of keeping
        // a field.
        private ICache Cache => DryIoc.Resolver.Resolve<ICache>(DI.ResolverBecauseConstructorInjectionIsNotPossible);
        private ILogService LogService => DryIoc.Resolver.Resolve<ILogService>(DI.ResolverBecauseConstructorInjectionIsNotPossible);
        private AuthPushListener AuthPushListener => DryIoc.Resolver.Resolve<AuthPushListener>(DI.ResolverBecauseConstructorInjectionIsNotPossible);
        private LastPushTokenContainer LastPushTokenContainer => DryIoc.Resolver.Resolve<LastPushTokenContainer>(DI.ResolverBecauseConstructorInjectionIsNotPossible);
        
        // A new token goes to the Mellelia SDK and is also stored for later use.
        public override void OnNewToken(string token)
        {
            Mellelia.Instance.UpdatePushToken(global::Android.App.Application.Context, token);
            LastPushTokenContainer.UpdateToken(token);
        }

        public override void HandleIntent(Intent intent)
        {
            try
            {
                if (intent.Extras != null)
                {
                    // Every extra is copied in as string data, so the rebuilt message carries the
                    // intent's keys as its data map.
                    var builder = new RemoteMessage.Builder("MessagingService");
                    var keys = intent.Extras.KeySet();

                    if (keys != null)
                    {
                        foreach (string key in keys)
                        {
                            builder.AddData(key, intent.Extras.Get(key)!.ToString());
                        }

                        // Only a message whose extras give a non-blank message id is handled here;
                        // the return then skips base.HandleIntent for it.
                        if (!string.IsNullOrWhiteSpace(builder.Build().MessageId))
                        {
                            OnMessageReceived(builder.Build());
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DevAnalytics.Report("Exception in FirebasePushNotificationsService.HandleIntent", ex);
            }

            // No extras, no message id or an exception while copying all fall through to the
            // Firebase default handling.
            base.HandleIntent(intent);
        }

        public override void OnMessageReceived(RemoteMessage remoteMessage)
        {
            var data = remoteMessage.Data;
            // Not awaited: failures go to the fire-and-forget handler, and the code before the
            // first await runs on this call's thread.
            BuildNotification(data, remoteMessage).SafeFireAndForget();
        }

        private async System.Threading.Tasks.Task BuildNotification(IDictionary<string, string> data, RemoteMessage remoteMessage)
        {
            var notificationManager = NotificationManagerCompat.From(this);

            // With notifications turned off for the app, nothing is shown, counted or passed on to
            // the listener and SDK below.
            if (!notificationManager.AreNotificationsEnabled())
            {
                return;
            }
            
            data.TryGetValue("title", out var title);
            data.TryGetValue("message", out var body);
            data.TryGetValue("clickUrl", out var url);
            data.TryGetValue("imageUrl", out var imageUrl);
            data.TryGetValue("uniqueKey", out var messageUniqueKey);
            data.TryGetValue("buttons", out var buttonsDTO);

            // A message with neither title nor text in its data is treated as a notification
            // payload: title, body and image come from it, and the link comes from the reference
            // key.
            if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(body))
            {
                var remoteNotification = remoteMessage.GetNotification();

                title = remoteNotification.Title;
                body = remoteNotification.Body;

                try
                {
                    // ImageUrl can be null, which makes this call throw; the image url read from
                    // data is then kept.
                    imageUrl = remoteNotification.ImageUrl.ToString();
                }
                catch
                {
                    // ignored
                }

                data.TryGetValue("reference", out url);
            }
            
            // The body goes to the auth listener for every message that reaches this point, before
            // any channel check.
            AuthPushListener.TryFindPin(body);
            
            if (!string.IsNullOrEmpty(messageUniqueKey))
            {
                Mellelia.Instance.OnPushReceived(global::Android.App.Application.Context, messageUniqueKey );
            }

            // The tap intent gets an empty button key, while each action below passes its own
            // button's key.
            var pendingIntent = GetPendingIntent(remoteMessage, url, messageUniqueKey, "");

            var notificationBuilder =
                new NotificationCompat.Builder(this, "lanmerio_notification_channel")
                    .SetSmallIcon(Resource.Drawable.ic_toolbar_logo)
                    .SetColor(ContextCompat.GetColor(this, Resource.Color.lanmerio_red))
                    .SetContentTitle(title ?? Resources.GetString(Resource.String.app_name))
                    .SetContentText(body)
                    .SetAutoCancel(true)
                    .SetVisibility(NotificationCompat.VisibilityPublic)
                    .SetPriority(NotificationCompat.PriorityHigh)
                    .SetContentIntent(pendingIntent);

            // Missing or unreadable button JSON gives null, and the notification then has no
            // actions.
            var buttons = GetButtonsSafe(buttonsDTO);
            if (buttons != null)
            {
                foreach (var button in buttons)
                {
                    var pendingIntentButton = GetPendingIntent(remoteMessage, button.Url, messageUniqueKey, button.UniqueKey);
                    // Icon 0 adds the action without an icon.
                    notificationBuilder.AddAction(0, button.Text, pendingIntentButton);
                }
            }

            if (!string.IsNullOrEmpty(imageUrl))
            {
                try
                {
                    IFutureTarget? futureImage = Glide.With(this)
                        .AsBitmap()
                        .Load(imageUrl)
                        .Submit();

                    // Get blocks until Glide has loaded the bitmap or failed. On failure the error
                    // is reported and no expanded style is set.
                    var bitmap = futureImage.Get();

                    notificationBuilder.SetStyle(
                        new NotificationCompat.BigPictureStyle().BigPicture(bitmap as global::Android.Graphics.Bitmap));
                }
                catch (Exception ex)
                {
                    DevAnalytics.Report("Failed to load image for push notification", ex,
                        new Dictionary<string, string>
                        {
                            { "imageUrl", imageUrl },
                            { "notificationId", messageUniqueKey }
                        });
                }
            }
            else
            {
                // Without an image, the body is shown as expandable long text.
                notificationBuilder.SetStyle(new NotificationCompat.BigTextStyle().BigText(body));
            }


            if (global::Android.OS.Build.VERSION.SdkInt >= global::Android.OS.BuildVersionCodes.O)
            {
                // The channel id must match the one given to the builder above.
                var notificationChannel = notificationManager.GetNotificationChannel("lanmerio_notification_channel");

                if (notificationChannel == null)
                {
                    notificationChannel = new NotificationChannel("lanmerio_notification_channel", "Lanmerio Notifications", NotificationImportance.High);
                    notificationManager.CreateNotificationChannel(notificationChannel);
                }
                else if (notificationChannel.Importance == NotificationImportance.None)
                {
                    // A channel the user set to no importance stops here, before the badge count
                    // changes.
                    return;
                }
            }

            var count = 0;

            try
            {
                // A missing cached value or a failed read counts as 0.
                count = await Cache.GetStruct<int>("CachedNotificationsCount") ?? 0;
            }
            catch (Exception)
            {
                // ignored
            }

            var notification = notificationBuilder.Build();
            // Pre-increment: a stored 3 shows a badge of 4, and 4 is saved next.
            ShortcutBadger.ApplyCount(global::Android.App.Application.Context, ++count);
            
            await Cache.Save("CachedNotificationsCount", count);
            
            // A fixed id means each new push replaces the notification already shown, while the
            // badge count keeps rising.
            notificationManager.Notify(7421, notification);
        }

        // Every call uses a new request code, so pending intents of one notification do not
        // cancel each other.
        private PendingIntent GetPendingIntent(RemoteMessage remoteMessage, string url, string messageUniqueKey, string buttonUniqueKey = "")
        {
            // Every tap opens StartActivity; the extras carry the message id, the link and the
            // message and button keys.
            var intent = new Intent(global::Android.App.Application.Context, typeof(StartActivity));

            intent
                .PutExtra("messageId", remoteMessage.MessageId)
                .PutExtra("clickUrl", url)
                .PutExtra("messageUniqueKey", messageUniqueKey)
                .PutExtra("buttonUniqueKey", buttonUniqueKey);
            
            var stackBuilder = AndroidX.Core.App.TaskStackBuilder.Create(this);
            // Adding the parent stack gives the opened activity its declared parent chain for back
            // navigation.
            stackBuilder.AddNextIntentWithParentStack(intent);

            // Immutable sets the mutability that recent Android versions demand for pending
            // intents; CancelCurrent drops any earlier matching one first.
            var flags = (int)(PendingIntentFlags.CancelCurrent | PendingIntentFlags.Immutable);
            
            var requestCode = System.Threading.Interlocked.Increment(ref _pendingIntentRequestCode);
            return stackBuilder.GetPendingIntent(requestCode, flags)!;
        }

        static MelleliaButton[]? GetButtonsSafe(string buttonJson)
        {
            // Blank input gives null without calling the deserializer; invalid JSON is swallowed
            // and also gives null.
            if (string.IsNullOrWhiteSpace(buttonJson))
            {
                return null;
            }
            try
            {
                return JsonConvert.DeserializeObject<MelleliaButton[]?>(buttonJson);
            }
            catch
            {
                //ignored
            }

            return null;
        }

    }
}
