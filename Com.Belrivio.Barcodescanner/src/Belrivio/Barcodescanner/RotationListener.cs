/*
 * Wraps a Java listener class so managed code can create one, start it with a context and a
 * rotation callback, and stop it. Managed calls go to Java through the _members table by JNI
 * signature, and the n_ methods carry calls made from Java back to a managed override. Listen
 * needs a callback whose object derives from Java.Lang.Object, because its handle is taken by
 * casting.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Interop;

namespace Com.Belrivio.Barcodescanner
{
    [Register("com/belrivio/barcodescanner/RotationListener", DoNotGenerateAcw = true)]
    public class RotationListener : Java.Lang.Object
    {
        /// <summary>
        /// Names the Java class this wrapper binds to; Listen and Stop find their Java methods here
        /// by id.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belrivio/barcodescanner/RotationListener", typeof(RotationListener));

        /// <summary>
        /// Cached callback delegates, each created on first request by its Get...Handler method.
        /// </summary>
        static Delegate cb_listen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_;
        static Delegate cb_stop;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected RotationListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "()V", "")]
        public unsafe RotationListener() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";
            // Creation is skipped when a Java peer is already attached.
            if (Handle != IntPtr.Zero)
                return;

            // The no-argument Java constructor runs between the Start and Finish calls, and the
            // new local reference becomes this wrapper's handle.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }

        static Delegate GetListen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_Handler()
        {
            if (cb_listen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_ == null)
                cb_listen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLL_V(n_Listen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_));
            return cb_listen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_;
        }

        /// <summary>
        /// Runs when Java calls listen on an object with a managed peer; the context and callback
        /// are wrapped without taking over their references and are passed to the managed Listen.
        /// </summary>
        static void n_Listen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_(IntPtr jnienv, IntPtr native__this, IntPtr native_context, IntPtr native__callback)
        {
            var self = GetObject<RotationListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var context = GetObject<Context>(native_context, JniHandleOwnership.DoNotTransfer);
            var callback = GetObject<IRotationCallback>(native__callback, JniHandleOwnership.DoNotTransfer);
            self.Listen(context, callback);
        }

        [Register("listen", "(Landroid/content/Context;Lcom/belrivio/barcodescanner/RotationCallback;)V", "GetListen_Landroid_content_Context_Lcom_belrivio_barcodescanner_RotationCallback_Handler")]
        public virtual unsafe void Listen(Context context, IRotationCallback callback)
        {
            const string id = "listen.(Landroid/content/Context;Lcom/belrivio/barcodescanner/RotationCallback;)V";
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(context == null ? IntPtr.Zero : context.Handle);
                // The cast throws InvalidCastException if the callback is not a Java.Lang.Object;
                // a null callback reaches Java as a null reference, and so does a null context.
                args[1] = new JniArgumentValue(callback == null ? IntPtr.Zero : ((Java.Lang.Object)callback).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(id, this, args);
            }
            finally
            {
                // Keeps both arguments alive until the Java call returns, because only their raw
                // handles were passed.
                GC.KeepAlive(context);
                GC.KeepAlive(callback);
            }
        }

        static Delegate GetStopHandler()
        {
            if (cb_stop == null)
                cb_stop = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_Stop));
            return cb_stop;
        }

        /// <summary>
        /// Java-to-managed path for stop: finds the managed peer and calls its Stop.
        /// </summary>
        static void n_Stop(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<RotationListener>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            self.Stop();
        }

        [Register("stop", "()V", "GetStopHandler")]
        public virtual unsafe void Stop()
        {
            const string id = "stop.()V";
            // stop takes no arguments, so the argument block is null.
            _members.InstanceMethods.InvokeVirtualVoidMethod(id, this, null);
        }
    }
}
