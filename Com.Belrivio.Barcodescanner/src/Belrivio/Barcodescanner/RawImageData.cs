/*
 * Wraps a Java image-buffer class so managed code can build one from a byte array with a width and
 * height, read its size and bytes, and call its crop, scale and rotation methods. Each public
 * member packs its arguments into a JNI argument block and calls the Java method with the matching
 * signature through the shared _members table. The n_ methods go the other way: when Java calls
 * one of these methods on an object that has a managed peer, they find that peer and forward to
 * the virtual member, so a managed override answers. Byte arrays cross the boundary as copies, so
 * Java-side changes reach a caller's array only where the code copies them back.
 */
using System;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;

namespace Com.Belrivio.Barcodescanner
{
    [Register("com/belrivio/barcodescanner/RawImageData", DoNotGenerateAcw = true)]
    public class RawImageData : Java.Lang.Object
    {
        /// <summary>
        /// Binds this type to its Java class name; every instance and static call below finds its
        /// Java method through this table by its id string.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/belrivio/barcodescanner/RawImageData", typeof(RawImageData));

        /// <summary>
        /// Delegate caches for the Java-to-managed callbacks; each is filled on first request by
        /// its Get...Handler method and reused after that.
        /// </summary>
        static Delegate cb_getHeight;
        static Delegate cb_getWidth;
        static Delegate cb_cropAndScale_Landroid_graphics_Rect_I;
        static Delegate cb_getData;
        static Delegate cb_rotateCameraPreview_I;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Report the Java class and managed type this wrapper is bound to, so the base class can
        /// compare them with the runtime type of a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps an existing Java object handle; transfer says whether this wrapper takes over the
        /// JNI reference or leaves it with the caller.
        /// </summary>
        protected RawImageData(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "([BII)V", "")]
        public unsafe RawImageData(byte[] data, int width, int height) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "([BII)V";
            // A handle that is already set means a Java peer exists for this object, so no second
            // one is created.
            if (Handle != IntPtr.Zero)
                return;

            // The managed bytes are copied into a new Java array, and the Java constructor sees
            // that copy rather than data itself.
            IntPtr nativeData = JNIEnv.NewArray(data);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeData);
                args[1] = new JniArgumentValue(width);
                args[2] = new JniArgumentValue(height);
                // Creation is split into two calls so the handle can be attached between them; the
                // arguments go in the (byte[], int, int) order that the signature names.
                JniObjectReference reference = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                // TransferLocalRef lets the wrapper take over the local reference returned by
                // creation.
                SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Copies the Java array back into data, so any change the Java side made shows up
                // in the caller's array, and then frees the local reference; with null data both
                // steps are skipped.
                if (data != null)
                {
                    JNIEnv.CopyArray(nativeData, data);
                    JNIEnv.DeleteLocalRef(nativeData);
                }
                // Keeps data reachable until the Java call and the copy-back have finished.
                GC.KeepAlive(data);
            }
        }

        /// <summary>
        /// Named as the connector for getHeight; the delegate is built once and cached in
        /// cb_getHeight.
        /// </summary>
        static Delegate GetGetHeightHandler()
        {
            if (cb_getHeight == null)
                cb_getHeight = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetHeight));
            return cb_getHeight;
        }

        /// <summary>
        /// Looks up the managed peer without taking over the handle and returns its Height, so a
        /// subclass override supplies the value Java receives.
        /// </summary>
        static int n_GetHeight(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<RawImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.Height;
        }

        public virtual unsafe int Height
        {
            [Register("getHeight", "()I", "GetGetHeightHandler")]
            get
            {
                const string id = "getHeight.()I";
                // getHeight takes no arguments, so null is passed as the argument block.
                return _members.InstanceMethods.InvokeVirtualInt32Method(id, this, null);
            }
        }

        static Delegate GetGetWidthHandler()
        {
            if (cb_getWidth == null)
                cb_getWidth = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetWidth));
            return cb_getWidth;
        }

        static int n_GetWidth(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<RawImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return self.Width;
        }

        public virtual unsafe int Width
        {
            [Register("getWidth", "()I", "GetGetWidthHandler")]
            get
            {
                const string id = "getWidth.()I";
                return _members.InstanceMethods.InvokeVirtualInt32Method(id, this, null);
            }
        }

        static Delegate GetCropAndScale_Landroid_graphics_Rect_IHandler()
        {
            if (cb_cropAndScale_Landroid_graphics_Rect_I == null)
                cb_cropAndScale_Landroid_graphics_Rect_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLI_L(n_CropAndScale_Landroid_graphics_Rect_I));
            return cb_cropAndScale_Landroid_graphics_Rect_I;
        }

        /// <summary>
        /// Java-to-managed path for cropAndScale: the receiver and the rectangle are wrapped
        /// without taking over their references, and the managed result goes back to Java as a new
        /// local reference.
        /// </summary>
        static IntPtr n_CropAndScale_Landroid_graphics_Rect_I(IntPtr jnienv, IntPtr native__this, IntPtr native_cropRect, int scale)
        {
            var self = GetObject<RawImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var cropRect = GetObject<Rect>(native_cropRect, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(self.CropAndScale(cropRect, scale));
        }

        [Register("cropAndScale", "(Landroid/graphics/Rect;I)Lcom/belrivio/barcodescanner/RawImageData;", "GetCropAndScale_Landroid_graphics_Rect_IHandler")]
        public virtual unsafe RawImageData CropAndScale(Rect cropRect, int scale)
        {
            const string id = "cropAndScale.(Landroid/graphics/Rect;I)Lcom/belrivio/barcodescanner/RawImageData;";
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                // A null rectangle reaches Java as a null reference.
                args[0] = new JniArgumentValue(cropRect == null ? IntPtr.Zero : cropRect.Handle);
                args[1] = new JniArgumentValue(scale);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod(id, this, args);
                // Wraps the returned object, reusing a managed peer if one is already registered
                // for it, and releases the local reference; a null result gives null.
                return GetObject<RawImageData>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Keeps cropRect alive until Java has finished with its handle.
                GC.KeepAlive(cropRect);
            }
        }

        static Delegate GetGetDataHandler()
        {
            if (cb_getData == null)
                cb_getData = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetData));
            return cb_getData;
        }

        static IntPtr n_GetData(IntPtr jnienv, IntPtr native__this)
        {
            var self = GetObject<RawImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java receives a fresh Java array copied from the managed bytes.
            return JNIEnv.NewArray(self.GetData());
        }

        [Register("getData", "()[B", "GetGetDataHandler")]
        public virtual unsafe byte[] GetData()
        {
            const string id = "getData.()[B";
            JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod(id, this, null);
            // Copies the Java byte array into a new managed array and frees the local reference,
            // so writes to the returned array do not reach the Java object.
            return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
        }

        /// <summary>
        /// The three static rotations share InvokeStaticRotation and differ only in the Java method
        /// id; each passes the bytes with their width and height and returns a managed copy of the
        /// Java result.
        /// </summary>
        [Register("rotate180", "([BII)[B", "")]
        public static byte[] Rotate180(byte[] data, int imageWidth, int imageHeight)
        {
            return InvokeStaticRotation("rotate180.([BII)[B", data, imageWidth, imageHeight);
        }

        [Register("rotateCCW", "([BII)[B", "")]
        public static byte[] RotateCCW(byte[] data, int imageWidth, int imageHeight)
        {
            return InvokeStaticRotation("rotateCCW.([BII)[B", data, imageWidth, imageHeight);
        }

        [Register("rotateCW", "([BII)[B", "")]
        public static byte[] RotateCW(byte[] data, int imageWidth, int imageHeight)
        {
            return InvokeStaticRotation("rotateCW.([BII)[B", data, imageWidth, imageHeight);
        }

        /// <summary>
        /// Passes a Java copy of data and the two sizes to the static Java method named by id,
        /// converts the returned array to a managed one, then copies the argument array back into
        /// data in the same way the constructor does.
        /// </summary>
        static unsafe byte[] InvokeStaticRotation(string id, byte[] data, int imageWidth, int imageHeight)
        {
            IntPtr nativeData = JNIEnv.NewArray(data);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeData);
                args[1] = new JniArgumentValue(imageWidth);
                args[2] = new JniArgumentValue(imageHeight);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod(id, args);
                return (byte[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(byte));
            }
            finally
            {
                if (data != null)
                {
                    JNIEnv.CopyArray(nativeData, data);
                    JNIEnv.DeleteLocalRef(nativeData);
                }
                GC.KeepAlive(data);
            }
        }

        static Delegate GetRotateCameraPreview_IHandler()
        {
            if (cb_rotateCameraPreview_I == null)
                cb_rotateCameraPreview_I = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPI_L(n_RotateCameraPreview_I));
            return cb_rotateCameraPreview_I;
        }

        /// <summary>
        /// Java-to-managed path for rotateCameraPreview; cameraRotation is passed unchanged to the
        /// managed override.
        /// </summary>
        static IntPtr n_RotateCameraPreview_I(IntPtr jnienv, IntPtr native__this, int cameraRotation)
        {
            var self = GetObject<RawImageData>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(self.RotateCameraPreview(cameraRotation));
        }

        [Register("rotateCameraPreview", "(I)Lcom/belrivio/barcodescanner/RawImageData;", "GetRotateCameraPreview_IHandler")]
        public virtual unsafe RawImageData RotateCameraPreview(int cameraRotation)
        {
            const string id = "rotateCameraPreview.(I)Lcom/belrivio/barcodescanner/RawImageData;";
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(cameraRotation);
            JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod(id, this, args);
            // The result is a separate wrapper for whatever object Java returns, and it owns that
            // returned reference.
            return GetObject<RawImageData>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
