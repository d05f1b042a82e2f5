/*
 * Exposes a Java product-response object to .NET as a managed wrapper. Every property getter calls
 * the matching Java getter through JNI and turns the returned reference into a .NET string or a
 * managed wrapper object. All calls go through the one static _members table, which holds the Java
 * class and resolves each member by the signature string in its __id. The two public constructors
 * create a new Java object, either empty or from eight values, while the protected one wraps a
 * Java reference that already exists. No property values are kept on the managed side, so every
 * read goes back to the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Cloud.Mellelia.Mobile_sdk.Models.Operation.Response;
namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	/// <summary>
	/// Binds this class to the named Java class. DoNotGenerateAcw means no Java-side wrapper class
	/// is produced, since the Java class itself already exists.
	/// </summary>
	[Register ("cloud/mellelia/mobile_sdk/models/operation/response/ProductResponse", DoNotGenerateAcw=true)]
	public class ProductResponse : global::Java.Lang.Object {
		/// <summary>
		/// Raw JNI class handle, read from the shared _members table rather than looked up again.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared _members to the base Java.Lang.Object, so that base-class JNI calls
		/// resolve against this class's member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base runtime which Java class and managed type
		/// this wrapper level binds. Both come from _members, so they agree with class_ref.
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
		/// Wraps an existing Java reference, as when GetObject builds a ProductResponse for a
		/// handle returned from Java. The transfer value decides whether the wrapper takes over
		/// that reference or leaves it with the caller.
		/// </summary>
		protected ProductResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Static member table shared by all instances. The class name must match the Register
		/// attribute, and every __id below is resolved against it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ProductResponse", typeof (ProductResponse));

		/// <summary>Gets the value of the <c>customFields</c> property.</summary>
		/// <java-name>customFields</java-name>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields CustomFields {
			// Each getter calls its Java method non-virtually with no arguments (null), so the
			// ProductResponse getter runs even on a Java subclass that overrides it. GetObject
			// with TransferLocalRef takes over the returned local reference and wraps it, and a
			// Java null comes back as null.
			[Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get  {
				// The __id joins the method name and its JNI signature. A rename or type change on
				// the Java side must be mirrored here, or the lookup fails at call time.
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>displayName</c> property.</summary>
		/// <java-name>displayName</java-name>
		public unsafe string DisplayName {
			[Register ("getDisplayName", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getDisplayName.()Ljava/lang/String;";
				try {
					// JNIEnv.GetString turns the returned java.lang.String into a .NET string and,
					// under TransferLocalRef, releases the local reference. A Java null gives a
					// null string.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>ids</c> property.</summary>
		/// <java-name>ids</java-name>
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids Ids {
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get  {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>name</c> property.</summary>
		/// <java-name>name</java-name>
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getName.()Ljava/lang/String;";
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>oldPrice</c> property.</summary>
		/// <java-name>oldPrice</java-name>
		public unsafe global::Java.Lang.Double OldPrice {
			// Prices are boxed java.lang.Double, not double, so a missing value arrives as null
			// and must be checked before DoubleValue is read.
			[Register ("getOldPrice", "()Ljava/lang/Double;", "")]
			get  {
				const string __id = "getOldPrice.()Ljava/lang/Double;";
				try {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>pictureUrl</c> property.</summary>
		/// <java-name>pictureUrl</java-name>
		public unsafe string PictureUrl {
			[Register ("getPictureUrl", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getPictureUrl.()Ljava/lang/String;";
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>price</c> property.</summary>
		/// <java-name>price</java-name>
		public unsafe global::Java.Lang.Double Price {
			// Same null rule as OldPrice. Each read is its own JNI call, so reading Price twice
			// crosses into Java twice.
			[Register ("getPrice", "()Ljava/lang/Double;", "")]
			get  {
				const string __id = "getPrice.()Ljava/lang/Double;";
				try {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>Gets the value of the <c>url</c> property.</summary>
		/// <java-name>url</java-name>
		public unsafe string Url {
			[Register ("getUrl", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getUrl.()Ljava/lang/String;";
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductResponse']/constructor[@name='ProductResponse' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ProductResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means a Java peer was attached before the body ran, so no
			// second Java object is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			try {
				JniObjectReference o;
				// Passing GetType() rather than typeof(ProductResponse) lets a managed subclass be
				// created as its own Java type. SetHandle binds the new local reference to this
				// wrapper before FinishCreateInstance completes the Java constructor, and that
				// order must be kept.
				o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ProductResponse']/constructor[@name='ProductResponse' and count(parameter)=8 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.Double'] and parameter[7][@type='java.lang.Double'] and parameter[8][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields']]"
		[Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V", "")]
		public unsafe ProductResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name, string? displayName, string? url, string? pictureUrl, global::Java.Lang.Double? price, global::Java.Lang.Double? oldPrice, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each string becomes a new local JNI string reference before the call. A null string
			// yields IntPtr.Zero, which Java receives as null.
			IntPtr native_name = JNIEnv.NewString (name);
			IntPtr native_displayName = JNIEnv.NewString (displayName);
			IntPtr native_url = JNIEnv.NewString (url);
			IntPtr native_pictureUrl = JNIEnv.NewString (pictureUrl);
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;)V";
			try {
				// Eight slots, in the order of the JNI signature: ids, name, displayName, url,
				// pictureUrl, price, oldPrice, customFields. For example, passing null for
				// displayName leaves IntPtr.Zero in __args[2], so the Java constructor gets a null
				// displayName.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				// Wrapper arguments pass their existing handle, and a null wrapper becomes
				// IntPtr.Zero.
				__args [0] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new JniArgumentValue (native_name);
				__args [2] = new JniArgumentValue (native_displayName);
				__args [3] = new JniArgumentValue (native_url);
				__args [4] = new JniArgumentValue (native_pictureUrl);
				__args [5] = new JniArgumentValue ((price == null) ? IntPtr.Zero : ((global::Java.Lang.Object) price).Handle);
				__args [6] = new JniArgumentValue ((oldPrice == null) ? IntPtr.Zero : ((global::Java.Lang.Object) oldPrice).Handle);
				__args [7] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				JniObjectReference o;
				o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// The four string references were created in this constructor, so they are deleted
				// here, whether the Java call succeeded or threw.
				JNIEnv.DeleteLocalRef (native_name);
				JNIEnv.DeleteLocalRef (native_displayName);
				JNIEnv.DeleteLocalRef (native_url);
				JNIEnv.DeleteLocalRef (native_pictureUrl);
				// KeepAlive keeps the wrapper arguments reachable until after the Java call, so
				// their handles stay valid while __args still refers to them.
				GC.KeepAlive (ids);
				GC.KeepAlive (price);
				GC.KeepAlive (oldPrice);
				GC.KeepAlive (customFields);
			}
		}
	}
}
