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

namespace Firebase
{
    [Register("com/google/firebase/FirebaseApp", DoNotGenerateAcw = true)]
    public class FirebaseApp : Java.Lang.Object
    {
        static FirebaseApp instance;

        FirebaseApp()
        {
        }

        public static FirebaseApp Instance => instance;

        /// <summary>
        /// Makes the default app once; later calls give it again.
        /// </summary>
        public static FirebaseApp InitializeApp(Context context)
        {
            return instance ??= new FirebaseApp();
        }
    }
}
