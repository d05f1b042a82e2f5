// Stand-in for Android.Runtime.IJavaObject (Mono.Android): a managed object backed by a Java object.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public interface IJavaObject : IDisposable, IJavaPeerable
    {
        IntPtr Handle { get; }
    }
}
