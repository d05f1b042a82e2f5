// Stand-in for Java.Lang.Object (Mono.Android): the managed peer of a Java object. A peer made from
// managed code gets a fresh handle; a peer for an existing Java object is made by GetObject through
// the (IntPtr, JniHandleOwnership) constructor. Each handle maps to one peer.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        IntPtr handle;

        public Object()
        {
            SetHandle(JniHost.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle != IntPtr.Zero)
                SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        /// <summary>
        /// The Java class of this object: the class its binding or managed type names.
        /// </summary>
        public Class Class => Class.FromType(GetType());

        public JniObjectReference PeerReference => new JniObjectReference(handle);

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

        /// <summary>
        /// transfer is ignored: the handle is stored and bound as given, whereas Mono.Android uses
        /// it to take a global reference and release the local one.
        /// </summary>
        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = value;
            JniHost.Bind(value, this);
        }

        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return (T)JniHost.GetObject(handle, transfer, typeof(T));
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
        {
            return GetObject<T>(handle, transfer);
        }

        public override string ToString()
        {
            return GetType().FullName + "@" + handle.ToString("x");
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new String(value);
        }

        public static implicit operator Object(int value)
        {
            return new Integer(value);
        }

        public static implicit operator Object(long value)
        {
            return new Long(value);
        }

        public static implicit operator Object(bool value)
        {
            return new Boolean(value);
        }

        public static implicit operator Object(double value)
        {
            return new Double(value);
        }

        public static implicit operator Object(float value)
        {
            return new Float(value);
        }

        public static explicit operator string(Object value)
        {
            return value?.ToString();
        }

        public static explicit operator int(Object value)
        {
            return ((Number)value).IntValue();
        }

        public static explicit operator long(Object value)
        {
            return ((Number)value).LongValue();
        }

        public static explicit operator bool(Object value)
        {
            return ((Boolean)value).BooleanValue();
        }

        public static explicit operator double(Object value)
        {
            return ((Number)value).DoubleValue();
        }

        public static explicit operator float(Object value)
        {
            return (float)((Number)value).DoubleValue();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            JniHost.Unbind(handle, this);
            handle = IntPtr.Zero;
        }
    }
}
