// Stand-in for Android.Gms.Auth.Api.Phone (Play Services SMS retriever): the client starts the
// retriever at once and successfully; no SMS is ever delivered, since there is no phone here.
using System;
using Android.Content;
using Android.Gms.Tasks;
using Android.Runtime;

namespace Android.Gms.Auth.Api.Phone
{
    [Register("com/google/android/gms/auth/api/phone/SmsRetriever", DoNotGenerateAcw = true)]
    public static class SmsRetriever
    {
        public const string SmsRetrievedAction = "com.google.android.gms.auth.api.phone.SMS_RETRIEVED";
        public const string ExtraStatus = "com.google.android.gms.auth.api.phone.EXTRA_STATUS";
        public const string ExtraSmsMessage = "com.google.android.gms.auth.api.phone.EXTRA_SMS_MESSAGE";

        public static SmsRetrieverClient GetClient(Context context)
        {
            return new SmsRetrieverClient();
        }
    }

    [Register("com/google/android/gms/auth/api/phone/SmsRetrieverClient", DoNotGenerateAcw = true)]
    public class SmsRetrieverClient : Java.Lang.Object
    {
        internal SmsRetrieverClient()
        {
        }

        /// <summary>
        /// How many times the retriever was started (through any client).
        /// </summary>
        public static int StartCount { get; private set; }

        /// <summary>
        /// A task already completed successfully (with no result).
        /// </summary>
        public Task StartSmsRetriever()
        {
            StartCount++;
            return Android.Gms.Tasks.Tasks.ForResult(null);
        }
    }
}
