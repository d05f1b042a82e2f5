/*
 * Exposes the Java Koin global context to managed code through JNI peers. GlobalContext wraps one
 * Java object, which is reached through its static INSTANCE field. Each of its members forwards to
 * the Java method named in its lookup string. Along the way, managed arguments become JNI argument
 * values and returned Java references are wrapped in managed objects. All calls go through one
 * static peer-member table. GlobalContextKt carries only the peer plumbing for its Java class and
 * declares no callable members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Context {
    [Register("org/koin/core/context/GlobalContext", DoNotGenerateAcw = true)]
    public sealed class GlobalContext : Java.Lang.Object, IKoinContext {
        /// <summary>
        /// Peer-member table shared by every member of GlobalContext. It resolves the Java class
        /// once and caches field and method IDs, keyed by their name-and-descriptor strings.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("org/koin/core/context/GlobalContext", typeof(GlobalContext));

        /// <summary>
        /// Reads the static Java field on every access rather than caching it, so the wrapper
        /// reflects whatever object the field holds at that moment. The wrapper takes ownership of
        /// the local reference the read returns.
        /// </summary>
        [Register("INSTANCE")]
        public static GlobalContext Instance => Java.Lang.Object.GetObject<GlobalContext>(
            _members.StaticFields.GetObjectValue("INSTANCE.Lorg/koin/core/context/GlobalContext;").Handle,
            JniHandleOwnership.TransferLocalRef
        );

        /// <summary>
        /// Raw JNI class handle, for code in this assembly that needs the Java class itself.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        /// <summary>
        /// The runtime uses ThresholdClass and ThresholdType to know which Java class and managed
        /// type the calls through this wrapper are bound to.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Called by the runtime to wrap an existing Java object. The transfer value tells whether
        /// this wrapper takes ownership of the incoming reference.
        /// </summary>
        internal GlobalContext(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }

        public unsafe KoinApplication KoinApplicationOrNull {
            [Register("getKoinApplicationOrNull", "()Lorg/koin/core/KoinApplication;", "")]
            get {
                // Calls the Java getter directly on this class rather than through virtual
                // dispatch.
                var result = _members.InstanceMethods.InvokeNonvirtualObjectMethod("getKoinApplicationOrNull.()Lorg/koin/core/KoinApplication;", this, null);
                // TransferLocalRef hands the returned local reference to the wrapper, so this
                // getter needs no separate delete.
                return Java.Lang.Object.GetObject<KoinApplication>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        public unsafe Koin OrNull {
            [Register("getOrNull", "()Lorg/koin/core/Koin;", "")]
            get {
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("getOrNull.()Lorg/koin/core/Koin;", this, null);
                return Java.Lang.Object.GetObject<Koin>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("get", "()Lorg/koin/core/Koin;", "")]
        public unsafe Koin Get() {
            var result = _members.InstanceMethods.InvokeAbstractObjectMethod("get.()Lorg/koin/core/Koin;", this, null);
            return Java.Lang.Object.GetObject<Koin>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        [Register("loadKoinModules", "(Ljava/util/List;)V", "")]
        public unsafe void LoadKoinModules(IList<Org.Koin.Core.Module.Module> modules) {
            // Copies the managed list into a new Java list, held by a local reference that this
            // method owns.
            IntPtr nativeModules = JavaList<Org.Koin.Core.Module.Module>.ToLocalJniHandle(modules);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeModules);
                _members.InstanceMethods.InvokeAbstractVoidMethod("loadKoinModules.(Ljava/util/List;)V", this, args);
            } finally {
                // Freed in finally so the local reference is released even when the Java call
                // throws, since JNI local reference tables are limited in size.
                JNIEnv.DeleteLocalRef(nativeModules);
                // Keeps the managed list reachable until the Java call has returned.
                GC.KeepAlive(modules);
            }
        }

        [Register("loadKoinModules", "(Lorg/koin/core/module/Module;)V", "")]
        public unsafe void LoadKoinModules(Org.Koin.Core.Module.Module module) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null module is passed to Java as a null reference, because no managed check
                // rejects it.
                args[0] = new JniArgumentValue(module == null ? IntPtr.Zero : module.Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod("loadKoinModules.(Lorg/koin/core/module/Module;)V", this, args);
            } finally {
                // Stops the module wrapper from being collected, and its handle released, while
                // Java may still be using it.
                GC.KeepAlive(module);
            }
        }

        [Register("startKoin", "(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", "")]
        public unsafe KoinApplication StartKoin(KoinApplication koinApplication) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(koinApplication == null ? IntPtr.Zero : koinApplication.Handle);
                var result = _members.InstanceMethods.InvokeAbstractObjectMethod("startKoin.(Lorg/koin/core/KoinApplication;)Lorg/koin/core/KoinApplication;", this, args);
                // Wraps the application object that Java returns, taking ownership of its local
                // reference.
                return Java.Lang.Object.GetObject<KoinApplication>(result.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive(koinApplication);
            }
        }

        [Register("stopKoin", "()V", "")]
        public unsafe void StopKoin() {
            // Takes no arguments, so there is no reference to free or keep alive afterward.
            _members.InstanceMethods.InvokeAbstractVoidMethod("stopKoin.()V", this, null);
        }

        [Register("unloadKoinModules", "(Ljava/util/List;)V", "")]
        public unsafe void UnloadKoinModules(IList<Org.Koin.Core.Module.Module> modules) {
            // Uses the same conversion and cleanup steps as the list overload of LoadKoinModules.
            IntPtr nativeModules = JavaList<Org.Koin.Core.Module.Module>.ToLocalJniHandle(modules);
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeModules);
                _members.InstanceMethods.InvokeAbstractVoidMethod("unloadKoinModules.(Ljava/util/List;)V", this, args);
            } finally {
                JNIEnv.DeleteLocalRef(nativeModules);
                GC.KeepAlive(modules);
            }
        }

        [Register("unloadKoinModules", "(Lorg/koin/core/module/Module;)V", "")]
        public unsafe void UnloadKoinModules(Org.Koin.Core.Module.Module module) {
            try {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null module again becomes a Java null reference.
                args[0] = new JniArgumentValue(module == null ? IntPtr.Zero : module.Handle);
                _members.InstanceMethods.InvokeAbstractVoidMethod("unloadKoinModules.(Lorg/koin/core/module/Module;)V", this, args);
            } finally {
                GC.KeepAlive(module);
            }
        }
    }

    /// <summary>
    /// Peer for the Java class GlobalContextKt. Only lifetime and type plumbing is declared, so
    /// managed code can call nothing here beyond what Java.Lang.Object provides.
    /// </summary>
    [Register("org/koin/core/context/GlobalContextKt", DoNotGenerateAcw = true)]
    public sealed class GlobalContextKt : Java.Lang.Object {
        static readonly JniPeerMembers _members = new XAPeerMembers("org/koin/core/context/GlobalContextKt", typeof(GlobalContextKt));

        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// Used by the runtime when a Java GlobalContextKt reference has to be wrapped.
        /// </summary>
        internal GlobalContextKt(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) {
        }
    }
}
