// Stand-in for Android.Runtime.JNIEnv (Mono.Android): the raw JNI calls bindings make. Java strings and
// arrays are kept by the host behind their handles; method calls are recorded in JniRuntimeLog with
// their "name.(signature)" and decoded arguments, and give default results.
using System;
using Java.Interop;

namespace Android.Runtime
{
    public static class JNIEnv
    {
        public static IntPtr NewString(string text)
        {
            return JniHost.Register(text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = JniHost.Resolve(value) as string;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JniHost.Release(value);
            return text;
        }

        /// <summary>
        /// A Java array holding a copy of the managed one.
        /// </summary>
        public static IntPtr NewArray(byte[] array)
        {
            return JniHost.Register(array?.Clone());
        }

        public static void CopyArray(IntPtr src, byte[] dest)
        {
            if (JniHost.Resolve(src) is Array array)
                Array.Copy(array, dest, Math.Min(array.Length, dest.Length));
        }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var source = JniHost.Resolve(array_ptr) as Array;
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JniHost.Release(array_ptr);
            if (source == null)
                return null;
            var copy = Array.CreateInstance(element_type, source.Length);
            Array.Copy(source, copy, source.Length);
            return copy;
        }

        /// <summary>
        /// This gives the object's own handle rather than a new local reference as Mono.Android
        /// does. A DeleteLocalRef on the result therefore releases the object's own host entry.
        /// </summary>
        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            JniHost.Release(jobject);
        }

        /// <summary>
        /// No separate global reference is made: the same handle comes back, and deleting it does
        /// nothing. Only TransferLocalRef in GetString and GetArray releases a handle here, whereas
        /// Mono.Android also deletes global references passed with TransferGlobalRef.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            return jobject;
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
        }

        /// <summary>
        /// The class of a peer: the Java class its binding is registered under.
        /// </summary>
        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            return JniHost.Resolve(jobject) is IJavaPeerable peer ? peer.JniPeerMembers.JniPeerType.PeerReference.Handle : IntPtr.Zero;
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            return JniHost.Resolve(jobject) is IJavaPeerable peer ? peer.JniPeerMembers.JniPeerTypeName.Replace('/', '.') : null;
        }

        /// <summary>
        /// The host has no Java class hierarchy to check against: any live object passes.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            return obj != IntPtr.Zero;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            var id = JniHost.MethodId(kls, name, signature);
            JniRuntimeLog.Record(new JniCall(nameof(GetMethodID), (JniHost.Resolve(kls) as JniType)?.Name, name + "." + signature, null, Array.Empty<object>()));
            return id;
        }

        public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] constructorParameters)
        {
            Record(nameof(StartCreateInstance), jniClassName, signature, null, constructorParameters);
            return JniHost.NewHandle();
        }

        /// <summary>
        /// The constructor call is neither made nor recorded. The handle from StartCreateInstance
        /// stays a bare host handle, and only the Start call appears in JniRuntimeLog.
        /// </summary>
        public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] constructorParameters)
        {
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod)
        {
            Record(nameof(CallVoidMethod), jobject, jmethod, null);
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record(nameof(CallVoidMethod), jobject, jmethod, parms);
        }

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record(nameof(CallBooleanMethod), jobject, jmethod, parms);
            return false;
        }

        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod)
        {
            Record(nameof(CallIntMethod), jobject, jmethod, null);
            return 0;
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod)
        {
            Record(nameof(CallObjectMethod), jobject, jmethod, null);
            return IntPtr.Zero;
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            Record(nameof(CallObjectMethod), jobject, jmethod, parms);
            return IntPtr.Zero;
        }

        static unsafe void Record(string kind, IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            var (type, member) = JniHost.Method(jmethod);
            JniRuntimeLog.Record(new JniCall(kind, type, member, JniHost.Resolve(jobject), JniHost.DecodeArguments(member ?? "", (JniArgumentValue*)parms)));
        }

        static unsafe void Record(string kind, string type, string member, object target, JValue[] parms)
        {
            fixed (JValue* args = parms)
                JniRuntimeLog.Record(new JniCall(kind, type, member, target, JniHost.DecodeArguments(member, parms == null || parms.Length == 0 ? null : (JniArgumentValue*)args)));
        }
    }
}
