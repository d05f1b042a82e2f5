// Stand-in for Android.Gms.Common.Apis.Statuses and CommonStatusCodes (Play Services Base binding):
// the outcome of a Play Services call, as the SMS retriever's broadcast carries it.
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Common.Apis
{
    [Register("com/google/android/gms/common/api/Status", DoNotGenerateAcw = true)]
    public sealed class Statuses : Java.Lang.Object, IParcelable
    {
        public Statuses(int statusCode)
        {
            StatusCode = statusCode;
        }

        public int StatusCode { get; }

        public bool IsSuccess => StatusCode == CommonStatusCodes.Success;
    }

    public class CommonStatusCodes
    {
        public const int Success = 0;
        public const int Error = 13;
        public const int Timeout = 15;
    }
}
