// Stand-in for Android.OS.IBinder and IInterface (Mono.Android), as the binding signatures name them.
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/IBinder")]
    public interface IBinder : IJavaObject
    {
    }

    [Register("android/os/IInterface")]
    public interface IInterface : IJavaObject
    {
    }
}
