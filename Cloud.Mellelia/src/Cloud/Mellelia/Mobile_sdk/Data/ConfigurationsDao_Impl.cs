/*
 * A managed wrapper that forwards calls to a Java object through JNI and keeps no data of its own.
 * The static `_members` binding is looked up by the Java class name, is shared by all instances
 * and is handed to the base runtime through the property overrides. `RequiredConverters` calls a
 * static Java method, while `Get` and `Insert` call instance methods on the wrapped Java object.
 * Instances are built only around an existing Java reference, since the only constructor is
 * internal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Cloud.Mellelia.Mobile_sdk.Data
{
    [Register("cloud/mellelia/mobile_sdk/data/ConfigurationsDao_Impl", DoNotGenerateAcw = true)]
    public sealed class ConfigurationsDao_Impl : Java.Lang.Object
    {
        /// <summary>
        /// Every method lookup below resolves through this binding, so the class name string must
        /// match the Java class exactly or the calls fail at runtime.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("cloud/mellelia/mobile_sdk/data/ConfigurationsDao_Impl", typeof(ConfigurationsDao_Impl));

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
        /// Wraps a Java object that already exists; `transfer` decides whether this wrapper takes
        /// over and later releases the given reference.
        /// </summary>
        internal ConfigurationsDao_Impl(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static unsafe IList<Class> RequiredConverters
        {
            [Register("getRequiredConverters", "()Ljava/util/List;", "")]
            get
            {
                // The static call needs no instance, so the getter works without any wrapper
                // object being created.
                JniObjectReference converters = _members.StaticMethods.InvokeObjectMethod("getRequiredConverters.()Ljava/util/List;", null);
                // `TransferLocalRef` passes the returned local reference to the list wrapper,
                // which then owns and releases it.
                return JavaList<Class>.FromJniHandle(converters.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("get", "()Ljava/lang/Object;", "")]
        public unsafe Java.Lang.Object Get()
        {
            // The abstract-method invoke dispatches virtually to whatever Java class implements
            // `get`.
            JniObjectReference configuration = _members.InstanceMethods.InvokeAbstractObjectMethod("get.()Ljava/lang/Object;", this, null);
            return Java.Lang.Object.GetObject<Java.Lang.Object>(configuration.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("insert", "(Ljava/lang/Object;)V", "")]
        public unsafe void Insert(Java.Lang.Object configuration)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null `configuration` is sent as a zero handle, which Java receives as null.
                args[0] = new JniArgumentValue(configuration?.Handle ?? IntPtr.Zero);
                _members.InstanceMethods.InvokeAbstractVoidMethod("insert.(Ljava/lang/Object;)V", this, args);
            }
            finally
            {
                // `KeepAlive` keeps the wrapper, and so its Java reference, from being collected
                // while the call still uses its raw handle.
                System.GC.KeepAlive(configuration);
            }
        }
    }
}
