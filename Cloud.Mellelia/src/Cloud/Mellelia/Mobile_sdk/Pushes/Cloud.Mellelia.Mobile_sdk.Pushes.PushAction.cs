/*
 * Wraps a Java object that holds three strings: a unique key, a text and a URL. Calls go through
 * the static `_members` table, which caches the Java class and its method IDs. Each call marshals
 * its arguments to JNI and invokes the Java method non-virtually. The returned local reference is
 * then converted back into a managed string or `PushAction`. String arguments become temporary
 * Java local references, and those references are released in `finally` blocks whether or not the
 * Java call throws.
 */
using System;
using Android.Runtime;

namespace Cloud.Mellelia.Mobile_sdk.Pushes
{
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/PushAction", DoNotGenerateAcw=true)]
	public sealed partial class PushAction : global::Java.Lang.Object {
		/// <summary>
		/// Returns the JNI handle of the Java class, resolved and cached by `_members`; this is the
		/// same handle that `ThresholdClass` returns.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the base `Java.Lang.Object` this type's member table, so method lookups resolve
		/// against the Java `PushAction` class.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode", Justification = "The default .ctor() dynamically constructs the managed type.")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with `ThresholdType`, names the Java class and managed type this wrapper binds;
		/// the base class reads them when dispatching calls.
		/// </summary>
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
		/// Wraps an existing Java reference instead of creating a Java object; `transfer` says
		/// whether this wrapper takes over that reference or leaves it with the caller.
		/// </summary>
		internal PushAction (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/constructor[@name='PushAction' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe PushAction (string? uniqueKey, string? text, string? url) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle here means a Java instance is already attached to this peer, so
			// constructing another one would leave it unreferenced.
			if (Handle != IntPtr.Zero)
				return;

			// Each `NewString` yields a JNI local reference, and a null C# string becomes a Java
			// null; all three references are deleted in the `finally` block below.
			IntPtr native_uniqueKey = global::Android.Runtime.JNIEnv.NewString (uniqueKey);
			IntPtr native_text = global::Android.Runtime.JNIEnv.NewString (text);
			IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
			try {
				// There are three slots in the order of the JNI signature `(String, String,
				// String)`, so swapping slots would swap the Java constructor arguments.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uniqueKey);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_text);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_url);
				// Construction happens in two phases. `StartCreateInstance` allocates the Java
				// object for the runtime type and `SetHandle` binds it to this peer, taking over
				// the local reference. `FinishCreateInstance` then runs the Java constructor with
				// the arguments. Binding the handle first means any call back into managed code
				// made while the constructor runs finds this object.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Local references are valid only for the current native frame and the local
				// reference table is bounded, so they are freed even if construction throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uniqueKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_text);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='getText' and count(parameter)=0]"
		public unsafe string? Text {
			[global::Android.Runtime.Register ("getText", "()Ljava/lang/String;", "")]
			get {
				// The ID string joins the Java method name and its JNI signature, and `_members`
				// uses it to look up and cache the method ID; the non-virtual call runs
				// `PushAction`'s own `getText`.
				const string __id = "getText.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// `TransferLocalRef` makes `GetString` delete the returned local reference after
				// copying it, and a Java null comes back as a C# null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='getUniqueKey' and count(parameter)=0]"
		public unsafe string? UniqueKey {
			[global::Android.Runtime.Register ("getUniqueKey", "()Ljava/lang/String;", "")]
			get {
				// Uses the same lookup and conversion as `Text`, but for `getUniqueKey`.
				const string __id = "getUniqueKey.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='getUrl' and count(parameter)=0]"
		public unsafe string? Url {
			[global::Android.Runtime.Register ("getUrl", "()Ljava/lang/String;", "")]
			get {
				// Uses the same lookup and conversion as `Text`, but for `getUrl`.
				const string __id = "getUrl.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='component1' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component1", "()Ljava/lang/String;", "")]
		public unsafe string Component1 ()
		{
			// The `!` below only silences the nullable warning: if the Java method returns null,
			// this still returns null despite the non-nullable `string` return type.
			const string __id = "component1.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='component2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component2", "()Ljava/lang/String;", "")]
		public unsafe string Component2 ()
		{
			// Works like `Component1` but calls the Java `component2`; a Java null still arrives
			// as null.
			const string __id = "component2.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='component3' and count(parameter)=0]"
		[global::Android.Runtime.Register ("component3", "()Ljava/lang/String;", "")]
		public unsafe string Component3 ()
		{
			// Works like `Component1` but calls the Java `component3`; a Java null still arrives
			// as null.
			const string __id = "component3.()Ljava/lang/String;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes']/class[@name='PushAction']/method[@name='copy' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("copy", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/pushes/PushAction;", "")]
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Pushes.PushAction Copy (string? uniqueKey, string? text, string? url)
		{
			// The Java `copy` method builds a new `PushAction` from the three given values; this
			// call does not change the current instance.
			const string __id = "copy.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/pushes/PushAction;";
			IntPtr native_uniqueKey = global::Android.Runtime.JNIEnv.NewString (uniqueKey);
			IntPtr native_text = global::Android.Runtime.JNIEnv.NewString (text);
			IntPtr native_url = global::Android.Runtime.JNIEnv.NewString (url);
			try {
				// The argument order must match the signature: key, then text, then URL.
				var __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_uniqueKey);
				__args [1] = new global::Java.Interop.JniArgumentValue (native_text);
				__args [2] = new global::Java.Interop.JniArgumentValue (native_url);
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, __args);
				// `GetObject` with `TransferLocalRef` takes ownership of the returned reference
				// and yields a managed `PushAction` wrapper for the Java result.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.PushAction> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			} finally {
				// This releases only the argument strings; the returned object's reference already
				// belongs to the wrapper returned above.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_uniqueKey);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_text);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_url);
			}
		}

		/// <summary>
		/// This one table, keyed by the JNI class name, is shared by every member above for class
		/// and method-ID lookups.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/PushAction", typeof (PushAction));
	}
}
