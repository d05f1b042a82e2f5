// Stand-in for Android.Runtime.JniHandleOwnership (Mono.Android): what a peer does with the JNI
// reference it is given.
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1,
    }
}
