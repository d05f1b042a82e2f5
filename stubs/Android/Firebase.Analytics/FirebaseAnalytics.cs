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

namespace Firebase.Analytics
{
    [Register("com/google/firebase/analytics/FirebaseAnalytics", DoNotGenerateAcw = true)]
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static FirebaseAnalytics instance;

        readonly List<(string Name, Bundle Parameters)> events = new List<(string, Bundle)>();

        FirebaseAnalytics()
        {
        }

        /// <summary>
        /// The events logged, in order, with their parameters (null when logged without).
        /// </summary>
        public IReadOnlyList<(string Name, Bundle Parameters)> LoggedEvents => events;

        public string CurrentScreen { get; private set; }

        public string UserId { get; private set; }

        public static FirebaseAnalytics GetInstance(Context context)
        {
            return instance ??= new FirebaseAnalytics();
        }

        public void LogEvent(string name, Bundle parameters)
        {
            events.Add((name, parameters));
        }

        public void SetCurrentScreen(Activity activity, string screenName, string screenClassOverride)
        {
            CurrentScreen = screenName;
        }

        public void SetUserId(string id)
        {
            UserId = id;
        }
    }
}
