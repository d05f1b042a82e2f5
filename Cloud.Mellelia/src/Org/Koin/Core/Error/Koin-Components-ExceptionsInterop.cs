/*
 * Managed wrappers for two Java exception classes, built to the same pattern, so each can be
 * thrown or caught as a Java.Lang.Exception. An instance comes either from the internal
 * constructor around an existing Java throwable or from the string constructor, which creates a
 * new Java object in two steps. StartCreateInstance allocates the Java object, SetHandle binds it
 * to this wrapper, and FinishCreateInstance runs the Java (String) constructor, in that order.
 * Each class has its own static _members bound to its own Java class name, so the two types share
 * no state.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Error {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.koin.core.error']/class[@name='KoinAppAlreadyStartedException']"
	[Register ("org/koin/core/error/KoinAppAlreadyStartedException", DoNotGenerateAcw = true)]
	public sealed class KoinAppAlreadyStartedException : global::Java.Lang.Exception {

		/// <summary>
		/// Used when a Java throwable already exists; transfer says whether this wrapper takes
		/// ownership of the reference.
		/// </summary>
		internal KoinAppAlreadyStartedException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.koin.core.error']/class[@name='KoinAppAlreadyStartedException']/constructor[@name='KoinAppAlreadyStartedException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe KoinAppAlreadyStartedException (string? msg) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes IntPtr.Zero, so Handle is normally zero here; if a Java peer is
			// already attached, the constructor stops rather than creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// A null or any other msg becomes a JNI local reference that this constructor owns and
			// must release.
			var native_msg = global::Android.Runtime.JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				// Allocates the Java object for the runtime type using the (String) constructor
				// signature, but does not run that constructor yet.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				// The handle must be bound before FinishCreateInstance, so the Java constructor
				// runs against an object this wrapper already owns; TransferLocalRef makes the
				// wrapper take over the local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same argument block, so the message reaches
				// the Java exception.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				// Deleting the string's local reference in finally frees it on both success and
				// failure; it only drops this local reference, not the string object itself.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_msg);
			}
		}
		/// <summary>
		/// Bound to the KoinAppAlreadyStartedException Java class and the managed type, so lookups
		/// resolve against that class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/error/KoinAppAlreadyStartedException", typeof (KoinAppAlreadyStartedException));
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type? ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}

namespace Org.Koin.Core.Error {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.koin.core.error']/class[@name='NoBeanDefFoundException']"
	[Register ("org/koin/core/error/NoBeanDefFoundException", DoNotGenerateAcw = true)]
	public sealed class NoBeanDefFoundException : global::Java.Lang.Exception {

		/// <summary>
		/// Wraps an existing NoBeanDefFoundException throwable that Java handed back.
		/// </summary>
		internal NoBeanDefFoundException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.koin.core.error']/class[@name='NoBeanDefFoundException']/constructor[@name='NoBeanDefFoundException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe NoBeanDefFoundException (string? msg) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early exit as the other exception: it stops if a Java peer is already attached
			// to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// The message string follows the same create, pass and delete sequence, ending in the
			// finally block below.
			var native_msg = global::Android.Runtime.JNIEnv.NewString (msg);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_msg);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", this.GetType (), __args);
				// Again bound between the start and finish steps, so the Java constructor runs on
				// an object this wrapper already owns.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_msg);
			}
		}
		/// <summary>
		/// A table separate from KoinAppAlreadyStartedException's, bound to the
		/// NoBeanDefFoundException Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/error/NoBeanDefFoundException", typeof (NoBeanDefFoundException));
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Lets the base exception machinery resolve members against this type's table.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// This binding's own Java class handle, read from the same table as class_ref.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type? ThresholdType {
			// The managed type that matches NoBeanDefFoundException's Java class.
			get { return _members.ManagedPeerType; }
		}
	}
}
