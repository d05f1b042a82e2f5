/*
 * Represents an abstract Java logger that holds a level, and lets managed subclasses provide its
 * log method. When Java calls log, the runtime uses the connector named in Log's Register
 * attribute to get a cached delegate to n_Log. That callback turns the JNI handles back into
 * managed objects and calls the override. Debug, Error, Info, IsAt and the Level property call the
 * Java class's own implementations non-virtually through the shared static _members. String
 * arguments are made into Java strings and freed after each call, and object arguments are held
 * with GC.KeepAlive until the call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Logger {
	[global::Android.Runtime.Register ("org/koin/core/logger/Logger", DoNotGenerateAcw=true)]
	public abstract class Logger : global::Java.Lang.Object {
		/// <summary>
		/// This is the one JNI member table for the class, used by class_ref, the constructors and
		/// every call below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("org/koin/core/logger/Logger", typeof (Logger));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Lets subclasses such as EmptyLogger wrap an existing Java reference without creating a
		/// new object.
		/// </summary>
		protected Logger (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Logger () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If Handle is already set, the Java object exists, so creation is skipped.
			if (Handle != IntPtr.Zero)
				return;

			JniObjectReference local_ref = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (local_ref.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// The third Register argument names the connector that the runtime calls to get the native
		/// callback for managed overrides.
		/// </summary>
		[global::Android.Runtime.Register ("log", "(Lorg/koin/core/logger/Level;Ljava/lang/String;)V", "GetLog_Lorg_koin_core_logger_Level_Ljava_lang_String_Handler")]
		public abstract void Log (global::Org.Koin.Core.Logger.Level level, string msg);

		/// <summary>
		/// Creates the Java object through its constructor that takes a Level, and a null level is
		/// passed as a zero handle.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lorg/koin/core/logger/Level;)V", "")]
		public unsafe Logger (global::Org.Koin.Core.Logger.Level level) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) level) == null ? IntPtr.Zero : ((global::Java.Lang.Object) level).Handle);
				JniObjectReference local_ref = _members.InstanceMethods.StartCreateInstance ("(Lorg/koin/core/logger/Level;)V", GetType (), __args);
				SetHandle (local_ref.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lorg/koin/core/logger/Level;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (level);
			}
		}

		/// <summary>
		/// Holds the marshalling delegate after the first request and returns the same one on later
		/// requests.
		/// </summary>
		static Delegate cb_log_Lorg_koin_core_logger_Level_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Only the Register attribute on Log refers to this method, by name.
		/// </summary>
		static Delegate GetLog_Lorg_koin_core_logger_Level_Ljava_lang_String_Handler ()
		{
			if (cb_log_Lorg_koin_core_logger_Level_Ljava_lang_String_ == null)
				cb_log_Lorg_koin_core_logger_Level_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_Log_Lorg_koin_core_logger_Level_Ljava_lang_String_);
			return cb_log_Lorg_koin_core_logger_Level_Ljava_lang_String_;
		}

		/// <summary>
		/// The jnienv, this, level and msg arguments come in as raw JNI handles. They are read with
		/// DoNotTransfer because the references still belong to the Java caller.
		/// </summary>
		static void n_Log_Lorg_koin_core_logger_Level_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_level, IntPtr native_msg)
		{
			global::Org.Koin.Core.Logger.Logger __this = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Logger.Logger> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Koin.Core.Logger.Level level = global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Logger.Level> (native_level, JniHandleOwnership.DoNotTransfer);
			string msg = JNIEnv.GetString (native_msg, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually, so the managed subclass's Log override gets the converted
			// arguments.
			__this.Log (level, msg);
		}
#pragma warning restore 0169

		public unsafe global::Org.Koin.Core.Logger.Level Level {
			[global::Android.Runtime.Register ("getLevel", "()Lorg/koin/core/logger/Level;", "")]
			get {
				// getLevel returns a local reference, and TransferLocalRef lets the returned
				// wrapper take it over.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Logger.Level> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getLevel.()Lorg/koin/core/logger/Level;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[global::Android.Runtime.Register ("setLevel", "(Lorg/koin/core/logger/Level;)V", "")]
			set {
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// A non-virtual call runs this Java class's setLevel even when a Java subclass
					// overrides it.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setLevel.(Lorg/koin/core/logger/Level;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		[global::Android.Runtime.Register ("debug", "(Ljava/lang/String;)V", "")]
		public unsafe void Debug (string msg)
		{
			// The Java string is deleted in finally so it does not pile up in the local reference
			// table. Error and Info below follow the same steps.
			var native_msg = global::Android.Runtime.JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("debug.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		[global::Android.Runtime.Register ("error", "(Ljava/lang/String;)V", "")]
		public unsafe void Error (string msg)
		{
			var native_msg = global::Android.Runtime.JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("error.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		[global::Android.Runtime.Register ("info", "(Ljava/lang/String;)V", "")]
		public unsafe void Info (string msg)
		{
			var native_msg = global::Android.Runtime.JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("info.(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_msg);
			}
		}

		[global::Android.Runtime.Register ("isAt", "(Lorg/koin/core/logger/Level;)Z", "")]
		public unsafe bool IsAt (global::Org.Koin.Core.Logger.Level lvl)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object) lvl) == null ? IntPtr.Zero : ((global::Java.Lang.Object) lvl).Handle);
				// Returns the Java isAt result unchanged, and lvl is kept alive until the call has
				// used its handle.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod ("isAt.(Lorg/koin/core/logger/Level;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (lvl);
			}
		}

	}
}
