// Stand-in for Android.Runtime.Extensions (Mono.Android): JavaCast, which views a Java object as
// another of its Java types: the same peer when it already is one, else a peer of the type for the
// same handle.
using Java.Lang;

namespace Android.Runtime
{
    public static class Extensions
    {
        public static TResult JavaCast<TResult>(this IJavaObject instance) where TResult : class, IJavaObject
        {
            if (instance == null)
                return null;
            if (instance is TResult result)
                return result;
            return Object.GetObject<TResult>(instance.Handle, JniHandleOwnership.DoNotTransfer);
        }
    }
}
