/*
 * Gets the SMS Retriever broadcast from Google Play services and passes a successfully retrieved
 * message to the registered IAndroidSmsRetriever, which fans it out to its listeners. Broadcasts
 * with another action or without extras are dropped, as are non-success statuses and empty
 * messages. Android creates the receiver itself, so the retriever is fetched from the container on
 * each broadcast.
 */
using Android.App;
using Android.Content;
using Android.Gms.Auth.Api.Phone;
using Android.Gms.Common.Apis;
using Lanmerio.Common.DependencyInjection;
using DryIoc;
using Statuses = Android.Gms.Common.Apis.Statuses;

namespace Lanmerio.Android.Sms
{
    /// <summary>
    /// The permission means only a sender holding it can deliver this broadcast, even though the
    /// receiver is exported.
    /// </summary>
    [BroadcastReceiver(Enabled = true, Exported = true, Permission = "com.google.android.gms.auth.api.phone.permission.SEND")]
    [IntentFilter(new string[] { SmsRetriever.SmsRetrievedAction })]
    public class GooglePlayServicesSmsBroadcastReciever : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action != SmsRetriever.SmsRetrievedAction)
            {
                return;
            }

            var bundle = intent.Extras;
            if (bundle == null)
            {
                return;
            }

            // Only the Success status is handled; any other status code, such as a timeout, falls
            // through with nothing done.
            var status = (Statuses)bundle.Get(SmsRetriever.ExtraStatus);
            switch (status.StatusCode)
            {
                case CommonStatusCodes.Success:
                    var message = (string)bundle.Get(SmsRetriever.ExtraSmsMessage);
                    if (!string.IsNullOrEmpty(message))
                    {
                        // The container is expected to hold an IAndroidSmsRetriever registration,
                        // whichever implementation it is.
                        DI.ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IAndroidSmsRetriever>().RetrieveSms(message);
                    }
                    break;
            }
        }
    }
}
