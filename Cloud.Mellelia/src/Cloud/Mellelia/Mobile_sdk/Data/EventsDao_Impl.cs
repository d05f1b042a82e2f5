/*
 * A managed wrapper that forwards event-store calls to a Java object through JNI and holds no
 * state beyond the Java reference. All members go through the shared static `_members` binding.
 * `RequiredConverters` calls a static Java method, and `Delete`, `DeleteAll` and `Insert` call
 * instance methods. These methods place no order on their calls, but an object can be made only
 * from an existing Java reference through the internal constructor. String and object arguments
 * are turned into JNI handles, and those handles are released or kept alive until each call
 * returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Cloud.Mellelia.Mobile_sdk.Data
{
    [Register("cloud/mellelia/mobile_sdk/data/EventsDao_Impl", DoNotGenerateAcw = true)]
    public sealed class EventsDao_Impl : Java.Lang.Object
    {
        /// <summary>
        /// This is looked up by the Java class name and shared by every instance; if the name is
        /// wrong, every method call fails.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/data/EventsDao_Impl", typeof(EventsDao_Impl));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Adopts an existing Java reference; `transfer` says whether the wrapper now owns it.
        /// </summary>
        internal EventsDao_Impl(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static unsafe IList<Class> RequiredConverters
        {
            [Register("getRequiredConverters", "()Ljava/util/List;", "")]
            get
            {
                JniObjectReference converters = _members.StaticMethods.InvokeObjectMethod("getRequiredConverters.()Ljava/util/List;", null);
                // The list wrapper takes ownership of the returned local reference and releases
                // it.
                return JavaList<Class>.FromJniHandle(converters.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("delete", "(Ljava/lang/String;)V", "")]
        public unsafe void Delete(string transactionId)
        {
            // `NewString` makes a Java copy of the id as a local reference. It is created before
            // the `try`, so the `finally` block only ever frees a reference that exists.
            IntPtr nativeTransactionId = JNIEnv.NewString(transactionId);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeTransactionId);
                // The call is dispatched virtually to the Java implementation of `delete`, with
                // the id as its only argument.
                _members.InstanceMethods.InvokeAbstractVoidMethod("delete.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // The local reference is freed on every path, including when the Java call throws.
                // Without this, repeated calls would fill the JNI local reference table.
                JNIEnv.DeleteLocalRef(nativeTransactionId);
            }
        }

        [Register("deleteAll", "()V", "")]
        public unsafe void DeleteAll()
        {
            // Takes no arguments, so no JNI argument buffer is allocated.
            _members.InstanceMethods.InvokeAbstractVoidMethod("deleteAll.()V", this, null);
        }

        [Register("insert", "(Ljava/lang/Object;)V", "")]
        public unsafe void Insert(Java.Lang.Object e)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null event is passed to Java as a zero handle, which means null.
                args[0] = new JniArgumentValue(e?.Handle ?? IntPtr.Zero);
                _members.InstanceMethods.InvokeAbstractVoidMethod("insert.(Ljava/lang/Object;)V", this, args);
            }
            finally
            {
                // Keeps `e` reachable until the Java call has finished using its handle.
                System.GC.KeepAlive(e);
            }
        }
    }
}
