/*
 * Wraps Java classes so .NET code can create and read image retry strategies and reach the image
 * failure handler's companion object. The abstract strategy type has four sealed variants, which
 * carry a delay, a default Bitmap, both, or nothing. Every wrapper keeps one static _members table
 * bound to its Java class name, and all of its constructors, getters and static reads go through
 * it. Managed arguments are packed into JniArgumentValue slots and passed over JNI. Any Java
 * object that comes back is turned into a .NET peer by Java.Lang.Object.GetObject, which takes
 * over the returned local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable restore

namespace Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy", DoNotGenerateAcw=true)]
	public abstract class ImageRetryStrategy : global::Java.Lang.Object {

		/// <summary>
		/// Returns the JNI class handle resolved through _members; the `new` modifier hides the
		/// base class_ref so this type reports its own Java class, not java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object this type's member table, so the inherited invocation
		/// helpers look up methods and fields on the strategy's Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the Java.Lang.Object base which Java class and
		/// managed type this wrapper level is bound to; both come from the same _members table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes over that
		/// reference. It is protected and the abstract type has no other constructor, so instances
		/// exist only as one of the nested variants.
		/// </summary>
		protected ImageRetryStrategy (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Created once per type, when the class is first initialized; the string must match the
		/// Java class's JNI name exactly, or class and member lookups through this table cannot
		/// succeed at runtime.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy", typeof (ImageRetryStrategy));

		// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefault']"
		[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefault", DoNotGenerateAcw=true)]
		public sealed class ApplyDefault : global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy {

			/// <summary>
			/// Hides the outer class_ref so this nested type resolves the $ApplyDefault Java class
			/// and not the abstract parent.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the inherited helpers at the $ApplyDefault member table; without this
			/// override they would search the parent class's table.
			/// </summary>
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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when an existing Java object is wrapped, such as the result of Copy. It is
			/// internal, so other assemblies build instances through the public constructors.
			/// </summary>
			internal ApplyDefault (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefault']/constructor[@name='ImageRetryStrategy.ApplyDefault' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ApplyDefault () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base constructor already left a Java object bound to this wrapper, stop
				// here so that a second Java instance is not created.
				if (Handle != IntPtr.Zero)
					return;

				// Creation has two steps. StartCreateInstance looks up the "()V" constructor on
				// the class matching GetType() and returns a new reference.
				global::Java.Interop.JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// TransferLocalRef makes this wrapper the owner of the new local reference, so the
				// code does not delete it separately. It must come before FinishCreateInstance,
				// which receives `this`.
				SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same signature string as the start step; the
				// two signatures have to agree.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefault']/constructor[@name='ImageRetryStrategy.ApplyDefault' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
			[global::Android.Runtime.Register (".ctor", "(Landroid/graphics/Bitmap;)V", "")]
			public unsafe ApplyDefault (global::Android.Graphics.Bitmap? defaultImage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the parameterless constructor, so an already bound wrapper is not
				// given a second Java object.
				if (Handle != IntPtr.Zero)
					return;

				// The try/finally exists only so the finally block runs even if either creation
				// step throws.
				try {
					 // One JNI argument slot on the stack, matching the single Bitmap parameter in
					 // "(Landroid/graphics/Bitmap;)V".
					 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null defaultImage becomes IntPtr.Zero, which Java receives as null.
					// Otherwise the Bitmap wrapper's own handle is passed and its ownership stays
					// with the caller.
					__args [0] = new JniArgumentValue ((object?) defaultImage == null ? IntPtr.Zero : ((global::Java.Lang.Object) defaultImage).Handle);
					global::Java.Interop.JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("(Landroid/graphics/Bitmap;)V", GetType (), __args);
					SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Landroid/graphics/Bitmap;)V", this, __args);
				} finally {
					// Keeps the caller's Bitmap wrapper reachable until both JNI steps have
					// returned, so the handle placed in __args cannot be released by a collection
					// during the call. It also runs when an exception is thrown.
					global::System.GC.KeepAlive ((object?) defaultImage);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefault']/method[@name='getDefaultImage' and count(parameter)=0]"
			public unsafe global::Android.Graphics.Bitmap? DefaultImage {
				// Calls getDefaultImage on this exact class through a nonvirtual call and wraps
				// the result. When Java returns null, the handle is zero and the property yields
				// null.
				[global::Android.Runtime.Register ("getDefaultImage", "()Landroid/graphics/Bitmap;", "")] get {
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDefaultImage.()Landroid/graphics/Bitmap;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefault']/method[@name='component1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component1", "()Landroid/graphics/Bitmap;", "")]
			public unsafe global::Android.Graphics.Bitmap? Component1 ()
			{
				// Calls the Java component1 method and wraps the Bitmap it returns, taking over
				// the local reference, just as DefaultImage does.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Landroid/graphics/Bitmap;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefault']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='android.graphics.Bitmap']]"
			[global::Android.Runtime.Register ("copy", "(Landroid/graphics/Bitmap;)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefault;", "")]
			public unsafe global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.ApplyDefault Copy (global::Android.Graphics.Bitmap? defaultImage)
			{
				// The finally below keeps defaultImage alive across the call, as the constructor
				// does.
				try {
					 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue ((object?) defaultImage == null ? IntPtr.Zero : ((global::Java.Lang.Object) defaultImage).Handle);
					// Invokes copy with the new Bitmap (null maps to IntPtr.Zero) and receives a
					// reference to the ApplyDefault object that Java returns.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(Landroid/graphics/Bitmap;)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefault;", this, __args);
					// Wraps the returned reference as an ApplyDefault peer. The null-forgiving
					// operator only silences the nullable warning; no null check is made.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.ApplyDefault> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::System.GC.KeepAlive ((object?) defaultImage);
				}
			}
			/// <summary>
			/// This is the member table for the $ApplyDefault class. DefaultImage, Component1, Copy
			/// and the constructors all look up their signatures here.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefault", typeof (ApplyDefault));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']"
		[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefaultAndRetry", DoNotGenerateAcw=true)]
		public sealed class ApplyDefaultAndRetry : global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy {

			/// <summary>
			/// Hides the parent class_ref so this type resolves the $ApplyDefaultAndRetry Java
			/// class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the inherited helpers at the $ApplyDefaultAndRetry table.
			/// </summary>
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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used to wrap existing Java objects, such as those returned by Copy; it is internal,
			/// so other assemblies go through the public constructors.
			/// </summary>
			internal ApplyDefaultAndRetry (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/constructor[@name='ImageRetryStrategy.ApplyDefaultAndRetry' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe ApplyDefaultAndRetry () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base constructor already bound a Java object, stop here so that a second
				// one is not created.
				if (Handle != IntPtr.Zero)
					return;

				// Starts creation for "()V". SetHandle then binds the reference before
				// FinishCreateInstance runs the constructor on `this`.
				global::Java.Interop.JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/constructor[@name='ImageRetryStrategy.ApplyDefaultAndRetry' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='android.graphics.Bitmap']]"
			[global::Android.Runtime.Register (".ctor", "(JLandroid/graphics/Bitmap;)V", "")]
			public unsafe ApplyDefaultAndRetry (long delay, global::Android.Graphics.Bitmap? defaultImage) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same bound-handle guard as in the other constructors.
				if (Handle != IntPtr.Zero)
					return;

				try {
					 // Two slots, filled in signature order: the long (J) goes first and the
					 // Bitmap second. Swapping them would not match
					 // "(JLandroid/graphics/Bitmap;)V".
					 JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// The delay goes to Java as a 64-bit long with no managed range check, so 0 or
					// a negative value is passed on unchanged.
					__args [0] = new JniArgumentValue (delay);
					// A null image becomes IntPtr.Zero, so Java sees null. Otherwise the wrapper's
					// handle is passed and not transferred.
					__args [1] = new JniArgumentValue ((object?) defaultImage == null ? IntPtr.Zero : ((global::Java.Lang.Object) defaultImage).Handle);
					global::Java.Interop.JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("(JLandroid/graphics/Bitmap;)V", GetType (), __args);
					SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(JLandroid/graphics/Bitmap;)V", this, __args);
				} finally {
					// Keeps the Bitmap wrapper reachable until the Java constructor has finished
					// with its handle.
					global::System.GC.KeepAlive ((object?) defaultImage);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/method[@name='getDefaultImage' and count(parameter)=0]"
			public unsafe global::Android.Graphics.Bitmap? DefaultImage {
				// Reads the default image through the getDefaultImage getter and returns null when
				// Java returns null.
				[global::Android.Runtime.Register ("getDefaultImage", "()Landroid/graphics/Bitmap;", "")] get {
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getDefaultImage.()Landroid/graphics/Bitmap;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/method[@name='getDelay' and count(parameter)=0]"
			public unsafe long Delay {
				// Reads the delay through the getDelay getter; the long comes back as a primitive,
				// so no wrapper or reference handling is needed.
				[global::Android.Runtime.Register ("getDelay", "()J", "")] get {
					return _members.InstanceMethods.InvokeNonvirtualInt64Method ("getDelay.()J", this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/method[@name='component1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component1", "()J", "")]
			public unsafe long Component1 ()
			{
				// Calls component1, whose "()J" signature returns a long, matching the first
				// constructor argument's type.
				return _members.InstanceMethods.InvokeNonvirtualInt64Method ("component1.()J", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/method[@name='component2' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component2", "()Landroid/graphics/Bitmap;", "")]
			public unsafe global::Android.Graphics.Bitmap? Component2 ()
			{
				// Calls component2 and wraps its Bitmap result; it returns null when Java returns
				// null.
				return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component2.()Landroid/graphics/Bitmap;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.ApplyDefaultAndRetry']/method[@name='copy' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='android.graphics.Bitmap']]"
			[global::Android.Runtime.Register ("copy", "(JLandroid/graphics/Bitmap;)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefaultAndRetry;", "")]
			public unsafe global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.ApplyDefaultAndRetry Copy (long delay, global::Android.Graphics.Bitmap? defaultImage)
			{
				// The finally keeps the Bitmap argument alive for the duration of the copy call.
				try {
					 JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// Argument order again follows the JNI signature: the delay first, then the
					// image.
					__args [0] = new JniArgumentValue (delay);
					__args [1] = new JniArgumentValue ((object?) defaultImage == null ? IntPtr.Zero : ((global::Java.Lang.Object) defaultImage).Handle);
					// Calls copy on this exact class with the new delay and image, and gets back a
					// reference to an ApplyDefaultAndRetry object.
					global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(JLandroid/graphics/Bitmap;)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefaultAndRetry;", this, __args);
					// Wraps the result as an ApplyDefaultAndRetry peer; the `!` only silences the
					// nullable warning.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.ApplyDefaultAndRetry> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::System.GC.KeepAlive ((object?) defaultImage);
				}
			}
			/// <summary>
			/// This is the member table for $ApplyDefaultAndRetry, shared by every member of this
			/// nested type.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$ApplyDefaultAndRetry", typeof (ApplyDefaultAndRetry));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Cancel']"
		[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Cancel", DoNotGenerateAcw=true)]
		public sealed class Cancel : global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy {

			// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Cancel']/field[@name='INSTANCE']"
			[global::Android.Runtime.Register ("INSTANCE")]
			public static global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.Cancel Instance {
				// Each read fetches the Java static INSTANCE field again through JNI; nothing is
				// cached on the managed side.
				get {
					const string __id = "INSTANCE.Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Cancel;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					// Wraps the fetched reference as a Cancel peer and takes over the local
					// reference. Cancel has no public constructor, so this property is how C# code
					// obtains one.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.Cancel> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Hides the parent class_ref so this type resolves the $Cancel Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the inherited helpers at the $Cancel table.
			/// </summary>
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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// This is the type's only constructor and it is internal, so other assemblies never
			/// create a Cancel directly; they read Instance.
			/// </summary>
			internal Cancel (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}
			/// <summary>
			/// The Instance static field lookup uses this table, so the class name here must match
			/// the type named in __id.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Cancel", typeof (Cancel));
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Retry']"
		[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Retry", DoNotGenerateAcw=true)]
		public sealed class Retry : global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy {

			/// <summary>
			/// Hides the parent class_ref so this type resolves the $Retry Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the inherited helpers at the $Retry table.
			/// </summary>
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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Used when an existing Java Retry object is wrapped, such as the result of Copy.
			/// </summary>
			internal Retry (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
					base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Retry']/constructor[@name='ImageRetryStrategy.Retry' and count(parameter)=0]"
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Retry () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// If the base constructor already bound a Java object, stop here so that no second
				// instance is made.
				if (Handle != IntPtr.Zero)
					return;

				// This creates a Retry through the Java no-argument constructor, following the
				// same start, bind and finish sequence as the other types.
				global::Java.Interop.JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Retry']/constructor[@name='ImageRetryStrategy.Retry' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register (".ctor", "(J)V", "")]
			public unsafe Retry (long delay) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same bound-handle guard as the other constructors.
				if (Handle != IntPtr.Zero)
					return;

				 // There is no try/finally here because the only argument is a primitive long,
				 // which has no managed wrapper to keep alive.
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The delay goes to Java unchanged as a 64-bit long, including zero or negative
				// values.
				__args [0] = new JniArgumentValue (delay);
				global::Java.Interop.JniObjectReference native__p0 = _members.InstanceMethods.StartCreateInstance ("(J)V", GetType (), __args);
				SetHandle (native__p0.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the "(J)V" constructor on the object that SetHandle bound just before,
				// using the same argument block.
				_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Retry']/method[@name='getDelay' and count(parameter)=0]"
			public unsafe long Delay {
				[global::Android.Runtime.Register ("getDelay", "()J", "")] get {
					// Reads the delay through getDelay using a nonvirtual long call.
					return _members.InstanceMethods.InvokeNonvirtualInt64Method ("getDelay.()J", this, null);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Retry']/method[@name='component1' and count(parameter)=0]"
			[global::Android.Runtime.Register ("component1", "()J", "")]
			public unsafe long Component1 ()
			{
				// Calls component1, whose "()J" signature returns a long, the same type as the
				// delay constructor argument.
				return _members.InstanceMethods.InvokeNonvirtualInt64Method ("component1.()J", this, null);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='ImageRetryStrategy.Retry']/method[@name='copy' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("copy", "(J)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Retry;", "")]
			public unsafe global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.Retry Copy (long delay)
			{
				 // One stack slot holds the new delay for the "(J)" copy signature.
				 JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (delay);
				// Invokes copy on this exact class and receives a reference to the Retry object
				// Java returns.
				global::Java.Interop.JniObjectReference __result = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("copy.(J)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Retry;", this, __args);
				// Wraps the result as a Retry peer; the `!` asserts non-null without checking.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.ImageRetryStrategy.Retry> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
			/// <summary>
			/// This is the member table for $Retry, used by its constructors, Delay, Component1 and
			/// Copy.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy$Retry", typeof (Retry));
		}
	}

	/// <summary>
	/// This wraps the Java MelleliaImageFailureHandler$Companion object. It has no public
	/// constructor, so it is reached through MelleliaImageFailureHandler.Companion.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler$Companion", DoNotGenerateAcw=true)]
	public sealed class MelleliaImageFailureHandlerCompanion : global::Java.Lang.Object {

		/// <summary>
		/// Resolves the $Companion Java class through this type's member table.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points the inherited helpers at the $Companion table.
		/// </summary>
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
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor is internal and wraps an existing reference, so code outside this
		/// assembly never builds a companion itself.
		/// </summary>
		internal MelleliaImageFailureHandlerCompanion (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : 
				base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Bound to the $Companion class; the failure handler's Companion property yields objects
		/// of this wrapper type.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler$Companion", typeof (MelleliaImageFailureHandlerCompanion));
	}

	/// <summary>
	/// An abstract class whose only constructor is internal, so code outside this assembly can
	/// neither create nor subclass it. The code shown exposes only its static Companion.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler", DoNotGenerateAcw=true)]
	public abstract class MelleliaImageFailureHandler : global::Java.Lang.Object {
		internal MelleliaImageFailureHandler ()
		{
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.pushes.handler.image']/class[@name='MelleliaImageFailureHandler']/field[@name='Companion']"
		[global::Android.Runtime.Register ("Companion")]
		public static global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.MelleliaImageFailureHandlerCompanion Companion {
			// Each access reads the Java static Companion field again through JNI and wraps it;
			// the result is not cached.
			get {
				const string __id = "Companion.Lcloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler$Companion;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Wraps the fetched reference as a companion peer and takes over the local
				// reference.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.MelleliaImageFailureHandlerCompanion> (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// This table serves the Companion static field lookup, so the name must match the class
		/// named in __id.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler", typeof (MelleliaImageFailureHandler));
	}

	/// <summary>
	/// This registers the same JNI name as MelleliaImageFailureHandler. Because the Obsolete error
	/// flag is true, any reference to this type fails to compile.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler", DoNotGenerateAcw=true)]
	[global::System.Obsolete ("Use the 'MelleliaImageFailureHandler' type. This type will be removed in a future release.", true)]
	public abstract class MelleliaImageFailureHandlerConsts : global::Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.MelleliaImageFailureHandler {
		/// <summary>
		/// A private constructor on an abstract type means no code can create or derive from this
		/// class.
		/// </summary>
		MelleliaImageFailureHandlerConsts ()
		{
		}
	}
}
