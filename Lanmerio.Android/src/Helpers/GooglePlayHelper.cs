using Android.Content;
using Android.Gms.Common;

namespace Lanmerio.Android.Helpers
{
    /// <summary>
    /// Whether Google Play services, which push messages and the SMS retriever need, can be used.
    /// </summary>
    public static class GooglePlayHelper
    {
        /// <summary>
        /// True when Play services are available; otherwise errorString tells why (null on success).
        /// </summary>
        public static bool PlayServicesAvailable(Context context, out string errorString)
        {
            var availability = GoogleApiAvailability.Instance;
            var resultCode = availability.IsGooglePlayServicesAvailable(context);
            errorString = resultCode == ConnectionResult.Success ? null : availability.GetErrorString(resultCode);
            return resultCode == ConnectionResult.Success;
        }
    }
}
