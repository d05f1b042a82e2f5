// Stand-in for Android.Runtime.JavaList<T> and JavaDictionary<K, V> (Mono.Android): passing managed
// lists and maps to Java and back. The host keeps the managed collection behind the handle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime
{
    public static class JavaList<T>
    {
        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : JniHost.Register(items);
        }

        public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            var value = JniHost.Resolve(handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JniHost.Release(handle);
            if (value is IList<T> list)
                return list;
            return (value as IEnumerable)?.Cast<T>().ToList();
        }
    }

    public static class JavaDictionary<K, V>
    {
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
        {
            return dictionary == null ? IntPtr.Zero : JniHost.Register(dictionary);
        }
    }
}
