/*
 * Lets .NET code build five Java response model classes and read their fields through JNI. Each
 * class holds one static JniPeerMembers table, keyed by its Java class name, and every constructor
 * and property goes through that table. Constructors create the Java object, attach it to the
 * managed wrapper, and pass each argument as a JNI reference: wrappers lend their Handle, while
 * strings and lists become local references that are deleted in a finally block. Properties call
 * the matching Java getter on every read. They wrap the returned reference as a wrapper type, a
 * .NET string or an IList, so reading a nested value such as BalanceType.Name takes one JNI call
 * per level.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/BalanceResponse", DoNotGenerateAcw=true)]
	public class BalanceResponse : global::Java.Lang.Object {
		/// <summary>
		/// Hides the base class_ref so code in this assembly gets the JNI class handle of this Java
		/// class rather than java.lang.Object's. The handle comes from the peer type that _members
		/// resolved from the class name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Created once per type, the first time the class is used, and shared by all its
		/// instances. It ties the JNI name to this managed type and caches the constructor and
		/// method IDs that the members below look up by signature string. Those strings must match
		/// the Java class exactly, or the lookup fails at run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/BalanceResponse", typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceResponse));

		/// <summary>
		/// Hands the base Java.Lang.Object this class's member table, so base-class operations
		/// resolve against this Java class and not java.lang.Object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers? JniPeerMembers => _members;

		/// <summary>
		/// Gives the base type the JNI class handle that marks this binding's boundary in the Java
		/// class hierarchy; ThresholdType below gives the managed side of the same boundary.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type stored in _members, which is BalanceResponse itself; it pairs with
		/// ThresholdClass above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists, for example one returned
		/// from a getter. The transfer value tells the base constructor what to do with the given
		/// reference: take it over or leave it to the caller.
		/// </summary>
		protected BalanceResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/constructor[@name='BalanceResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe BalanceResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call above attaches no Java object, so Handle is normally zero here. A
			// nonzero Handle means a Java object is already bound to this wrapper, so the
			// constructor returns without creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance begins creating the Java object with the no-argument
				// signature "()V" for the runtime type of this, which may be a managed subclass,
				// and returns a local reference to it.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// TransferLocalRef makes the wrapper take ownership: it keeps its own reference
				// and releases the local one. Do not use native__members_instance after this line.
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Comes after SetHandle, so the wrapper already owns the object when construction
				// completes. The signature and arguments must be the same ones given to
				// StartCreateInstance.
				_members.InstanceMethods.FinishCreateInstance ("()V", (this), null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/constructor[@name='BalanceResponse' and count(parameter)=6 and parameter[1][@type='java.lang.Double'] and parameter[2][@type='java.lang.Double'] and parameter[3][@type='java.lang.Double'] and parameter[4][@type='cloud.mellelia.mobile_sdk.models.operation.response.NearestExpirationResponse'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='cloud.mellelia.mobile_sdk.models.operation.response.BalanceTypeResponse']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe BalanceResponse (global::Java.Lang.Double? total, global::Java.Lang.Double? available, global::Java.Lang.Double? blocked, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.NearestExpirationResponse? nearestExpiration, string? systemName, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse? balanceType) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor: a wrapper that already has a Java
			// object does not get a new one.
			if (Handle != IntPtr.Zero)
				return;

			// Converted before the try block so the finally can always release it. A null
			// systemName gives a zero handle, which reaches the Java constructor as null.
			IntPtr native_systemName = JNIEnv.NewString (systemName);
			try {
				// One slot for each Java parameter, filled in signature order: total, available,
				// blocked, nearestExpiration, systemName, balanceType. Putting a value in the
				// wrong slot would hand Java the wrong object for that parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// A null wrapper is sent as IntPtr.Zero, which Java reads as null. Otherwise the
				// wrapper's existing Handle is passed without a new reference. For example, total
				// = new Java.Lang.Double(12.5) puts that Double's handle in slot 0.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) total) == null ? IntPtr.Zero : ((global::Java.Lang.Object) total).Handle);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) available) == null ? IntPtr.Zero : ((global::Java.Lang.Object) available).Handle);
				__args [2] = new JniArgumentValue (((global::Java.Lang.Object?) blocked) == null ? IntPtr.Zero : ((global::Java.Lang.Object) blocked).Handle);
				// nearestExpiration is another wrapper type from this package, passed by its
				// Handle just like the boxed doubles.
				__args [3] = new JniArgumentValue (((global::Java.Lang.Object?) nearestExpiration) == null ? IntPtr.Zero : ((global::Java.Lang.Object) nearestExpiration).Handle);
				// The string handle made before the try goes straight into slot 4; it is owned by
				// this constructor and deleted in the finally.
				__args [4] = new JniArgumentValue (native_systemName);
				__args [5] = new JniArgumentValue (((global::Java.Lang.Object?) balanceType) == null ? IntPtr.Zero : ((global::Java.Lang.Object) balanceType).Handle);
				// The signature lists java.lang.Double three times, so Java receives boxed doubles
				// that may be null, not primitive double values.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;)V", ((object) this).GetType (), __args);
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// The completion step receives the same __args, so every slot must still hold a
				// live reference at this point.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Double;Ljava/lang/Double;Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;)V", (this), __args);
			} finally {
				// Runs whether construction succeeded or threw, so the local string reference made
				// before the try is released in every case.
				JNIEnv.DeleteLocalRef (native_systemName);
				// Each KeepAlive keeps an argument wrapper reachable until construction ends.
				// Without them, the garbage collector could collect a wrapper whose raw handle
				// still sits in __args and release its Java reference during the call.
				global::System.GC.KeepAlive (total);
				global::System.GC.KeepAlive (available);
				global::System.GC.KeepAlive (blocked);
				global::System.GC.KeepAlive (nearestExpiration);
				global::System.GC.KeepAlive (balanceType);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/method[@name='getAvailable' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? Available {
			// Each read calls the Java getter through JNI, and nothing is cached on the managed
			// side. Reading twice costs two calls, and each read shows the Java object's state at
			// that moment.
			[global::Android.Runtime.Register ("getAvailable", "()Ljava/lang/Double;", "")]
			get {
				// The lookup key is the method name, a dot, then the JNI signature.
				// "()Ljava/lang/Double;" means no parameters and a java.lang.Double result.
				const string __id = "getAvailable.()Ljava/lang/Double;";
				try {

					// A nonvirtual call runs the getter declared by this Java class even if the
					// object belongs to a subclass that overrides it. The null argument pointer
					// matches a getter with no parameters.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject takes over the returned local reference and returns a
					// Java.Lang.Double wrapper, or null when the Java getter returned null. Check
					// for null before calling DoubleValue() to get the number.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/method[@name='getBalanceType' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse? BalanceType {
			// Returns the BalanceTypeResponse wrapper. Reading its Ids or Name takes a further JNI
			// call on that object.
			[global::Android.Runtime.Register ("getBalanceType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;", "")]
			get {
				const string __id = "getBalanceType.()Lcloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// An already registered wrapper for the returned Java object may be reused;
					// otherwise one is built through BalanceTypeResponse's (IntPtr,
					// JniHandleOwnership) constructor.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/method[@name='getBlocked' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? Blocked {
			// Read in the same way as Available; only the method key and the Java getter differ.
			[global::Android.Runtime.Register ("getBlocked", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getBlocked.()Ljava/lang/Double;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A Java null from getBlocked comes back as a null Double, not as zero.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/method[@name='getNearestExpiration' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.NearestExpirationResponse? NearestExpiration {
			// Returns the nested expiration wrapper, or null if the Java field was never set.
			[global::Android.Runtime.Register ("getNearestExpiration", "()Lcloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse;", "")]
			get {
				const string __id = "getNearestExpiration.()Lcloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The ownership of the returned local reference passes to GetObject, so this
					// getter does not delete it.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.NearestExpirationResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/method[@name='getSystemName' and count(parameter)=0]"
		public unsafe string? SystemName {
			// A string result gets no wrapper object; it is turned into a .NET string.
			[global::Android.Runtime.Register ("getSystemName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSystemName.()Ljava/lang/String;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetString builds a .NET string from the Java string and, with
					// TransferLocalRef, deletes the local reference; a Java null becomes a .NET
					// null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceResponse']/method[@name='getTotal' and count(parameter)=0]"
		public unsafe global::Java.Lang.Double? Total {
			// Same pattern as the other Double getters, calling getTotal.
			[global::Android.Runtime.Register ("getTotal", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getTotal.()Ljava/lang/Double;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The result may be null; a null Total is not treated as zero anywhere in this
					// class.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceTypeResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse", DoNotGenerateAcw=true)]
	public class BalanceTypeResponse : global::Java.Lang.Object {
		/// <summary>
		/// Same role as the class_ref above, but for the BalanceTypeResponse Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// A table separate from BalanceResponse's. A key such as "getName.()Ljava/lang/String;" is
		/// looked up only in the BalanceTypeResponse Java class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/BalanceTypeResponse", typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BalanceTypeResponse));

		/// <summary>
		/// Lets base-class operations use this type's member table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers? JniPeerMembers => _members;

		/// <summary>
		/// Boundary class handle for this binding, taken from the same peer type as class_ref.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap an existing Java object, such as the one BalanceResponse.BalanceType gets
		/// back from its getter.
		/// </summary>
		protected BalanceTypeResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceTypeResponse']/constructor[@name='BalanceTypeResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe BalanceTypeResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early when a Java object is already attached to this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creates the Java object through its no-argument constructor and returns a local
				// reference.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The wrapper takes ownership of the new reference here.
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction after the handle is set, with the same "()V" signature.
				_members.InstanceMethods.FinishCreateInstance ("()V", (this), null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceTypeResponse']/constructor[@name='BalanceTypeResponse' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe BalanceTypeResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, string? name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the other constructors: an existing handle means no new Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Made before the try so the finally can delete it. A null name gives a zero handle,
			// which is a Java null.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Two slots, in the order the signature lists them: ids, then name.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Ids comes from the operation package, not the response package, as the signature
				// shows. For example, new BalanceTypeResponse(null, "points") puts zero in slot 0
				// and the new string handle in slot 1.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) ids) == null ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [1] = new JniArgumentValue (native_name);
				// Starts creating the Java object with the two-argument signature; the string must
				// match the Register attribute above.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Same arguments as the start call, so both slots must still be valid.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/Ids;Ljava/lang/String;)V", (this), __args);
			} finally {
				// Only the string handle was made here, so only it is deleted. The ids handle
				// still belongs to its wrapper, which is kept alive instead.
				JNIEnv.DeleteLocalRef (native_name);
				global::System.GC.KeepAlive (ids);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceTypeResponse']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Returns an Ids wrapper, or null; each read is a new JNI call.
			[global::Android.Runtime.Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Takes over the returned local reference and gives back the Ids wrapper.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BalanceTypeResponse']/method[@name='getName' and count(parameter)=0]"
		public unsafe string? Name {
			// Reads the Java name as a .NET string on every access.
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A Java null name comes back as a .NET null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BenefitResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse", DoNotGenerateAcw=true)]
	public class BenefitResponse : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for BenefitResponse, resolved through its own _members.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for BenefitResponse; it caches the IDs for getAmount, getLimit and both
		/// constructors.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/BenefitResponse", typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.BenefitResponse));

		/// <summary>
		/// Exposes this type's member table to the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers? JniPeerMembers => _members;

		/// <summary>
		/// Boundary class handle for this binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed boundary type matching ThresholdClass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java BenefitResponse without creating a new one.
		/// </summary>
		protected BenefitResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BenefitResponse']/constructor[@name='BenefitResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe BenefitResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already bound.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts creating the Java object with the "()V" constructor.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// From here the wrapper owns the Java object.
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction after the handle is attached.
				_members.InstanceMethods.FinishCreateInstance ("()V", (this), null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BenefitResponse']/constructor[@name='BenefitResponse' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.response.AmountResponse'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.response.LimitResponse']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/LimitResponse;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe BenefitResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountResponse? amount, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse? limit) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as above.
			if (Handle != IntPtr.Zero)
				return;

			// No string or list argument, so nothing is converted before the try, and the finally
			// only keeps the two wrappers alive.
			try {
				// Two slots: amount, then limit, matching the signature order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null amount becomes a Java null; otherwise the wrapper's existing Handle is
				// sent.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) amount) == null ? IntPtr.Zero : ((global::Java.Lang.Object) amount).Handle);
				// The same null-to-zero rule applies to limit.
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) limit) == null ? IntPtr.Zero : ((global::Java.Lang.Object) limit).Handle);
				// The signature names AmountResponse and LimitResponse, so the Java side checks
				// for those classes.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/LimitResponse;)V", ((object) this).GetType (), __args);
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Finishes construction with the same signature and slots.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/LimitResponse;)V", (this), __args);
			} finally {
				// Keeps both argument wrappers reachable until the Java constructor has used their
				// handles.
				global::System.GC.KeepAlive (amount);
				global::System.GC.KeepAlive (limit);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BenefitResponse']/method[@name='getAmount' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountResponse? Amount {
			// Returns the AmountResponse wrapper, or null, through a fresh JNI call on each read.
			[global::Android.Runtime.Register ("getAmount", "()Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;", "")]
			get {
				const string __id = "getAmount.()Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned reference, reusing an existing wrapper when one is
					// registered for that Java object.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.AmountResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='BenefitResponse']/method[@name='getLimit' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse? Limit {
			// Returns the LimitResponse wrapper, or null.
			[global::Android.Runtime.Register ("getLimit", "()Lcloud/mellelia/mobile_sdk/models/operation/response/LimitResponse;", "")]
			get {
				const string __id = "getLimit.()Lcloud/mellelia/mobile_sdk/models/operation/response/LimitResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Ownership of the local reference passes to GetObject.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.LimitResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='CatalogProductListResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/CatalogProductListResponse", DoNotGenerateAcw=true)]
	public class CatalogProductListResponse : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for CatalogProductListResponse.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for this class, created on first use.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/CatalogProductListResponse", typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.CatalogProductListResponse));

		/// <summary>
		/// Hands this type's member table to the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers? JniPeerMembers => _members;

		/// <summary>
		/// Boundary class handle used by the base type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed boundary type.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java list response.
		/// </summary>
		protected CatalogProductListResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='CatalogProductListResponse']/constructor[@name='CatalogProductListResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe CatalogProductListResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if the wrapper already has a Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Begins creating the Java object through the no-argument constructor.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// The wrapper takes over the new local reference.
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the matching "()V" signature.
				_members.InstanceMethods.FinishCreateInstance ("()V", (this), null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='CatalogProductListResponse']/constructor[@name='CatalogProductListResponse' and count(parameter)=2 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.response.ProcessingStatusResponse'] and parameter[2][@type='java.util.List&lt;cloud.mellelia.mobile_sdk.models.operation.response.ItemResponse&gt;']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;Ljava/util/List;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe CatalogProductListResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse? processingStatus, global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ItemResponse>? items) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard against creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Turns the .NET list into a local reference to a java.util.List before the try, so
			// the finally can delete it. A null items gives a zero handle. The Java signature only
			// says Ljava/util/List;, so the ItemResponse element type is known only on the managed
			// side.
			IntPtr native_items = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ItemResponse>.ToLocalJniHandle (items);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// processingStatus is sent by its existing Handle, or as zero when null.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) processingStatus) == null ? IntPtr.Zero : ((global::Java.Lang.Object) processingStatus).Handle);
				// The list handle made above goes into slot 1.
				__args [1] = new JniArgumentValue (native_items);
				// Starts creating the Java object with the status-and-list signature.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;Ljava/util/List;)V", ((object) this).GetType (), __args);
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction while the list's local reference is still valid.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;Ljava/util/List;)V", (this), __args);
			} finally {
				// Releases the list's local reference whether or not construction succeeded.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_items);
				// Keeps the status wrapper reachable until its handle is no longer in use.
				global::System.GC.KeepAlive (processingStatus);
				// Keeps the managed list reachable for the duration of the call as well.
				global::System.GC.KeepAlive (items);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='CatalogProductListResponse']/method[@name='getItems' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ItemResponse>? Items {
			// Each read makes one JNI call to getItems and wraps whatever list the Java side
			// returns.
			[global::Android.Runtime.Register ("getItems", "()Ljava/util/List;", "")]
			get {
				const string __id = "getItems.()Ljava/util/List;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// FromJniHandle returns null for a null Java list; otherwise it returns a
					// JavaList<ItemResponse> over the returned Java list and takes over the local
					// reference.
					return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ItemResponse>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='CatalogProductListResponse']/method[@name='getProcessingStatus' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse? ProcessingStatus {
			// Returns the processing-status wrapper, or null.
			[global::Android.Runtime.Register ("getProcessingStatus", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;", "")]
			get {
				const string __id = "getProcessingStatus.()Lcloud/mellelia/mobile_sdk/models/operation/response/ProcessingStatusResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// The returned local reference is handed to GetObject, which owns it from then
					// on.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ProcessingStatusResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/ContentResponse", DoNotGenerateAcw=true)]
	public class ContentResponse : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for ContentResponse.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Member table for ContentResponse, separate from the other four classes.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ContentResponse", typeof (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentResponse));

		/// <summary>
		/// Exposes this member table to the base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers? JniPeerMembers => _members;

		/// <summary>
		/// Boundary class handle for this binding.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed boundary type paired with ThresholdClass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java ContentResponse.
		/// </summary>
		protected ContentResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']/constructor[@name='ContentResponse' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe ContentResponse () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns early if a Java object is already attached.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts creating the Java object through its no-argument constructor.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				// Ownership of the new reference moves to this wrapper.
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction after SetHandle.
				_members.InstanceMethods.FinishCreateInstance ("()V", (this), null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']/constructor[@name='ContentResponse' and count(parameter)=4 and parameter[1][@type='cloud.mellelia.mobile_sdk.models.operation.response.ContentTypeResponse'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.response.PromotionResponse'] and parameter[3][@type='cloud.mellelia.mobile_sdk.models.operation.response.PossibleDiscountsResponse'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse;Ljava/lang/String;)V", "")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0058:Expression value is never used", Justification = "JNIEnv.NewObject can't return void.")]
		public unsafe ContentResponse (global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentTypeResponse? type, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionResponse? promotion, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PossibleDiscountsResponse? possibleDiscounts, string? message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			// message is converted before the try so the finally can delete it; a null message
			// becomes a Java null.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				// Four slots, in signature order: type, promotion, possibleDiscounts, message.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// The three wrapper arguments are each sent as their Handle, or as zero when null.
				__args [0] = new JniArgumentValue (((global::Java.Lang.Object?) type) == null ? IntPtr.Zero : ((global::Java.Lang.Object) type).Handle);
				__args [1] = new JniArgumentValue (((global::Java.Lang.Object?) promotion) == null ? IntPtr.Zero : ((global::Java.Lang.Object) promotion).Handle);
				__args [2] = new JniArgumentValue (((global::Java.Lang.Object?) possibleDiscounts) == null ? IntPtr.Zero : ((global::Java.Lang.Object) possibleDiscounts).Handle);
				// The string handle goes last, matching the trailing Ljava/lang/String; in the
				// signature.
				__args [3] = new JniArgumentValue (native_message);
				// Begins creating the Java object with the four-argument signature.
				JniObjectReference native__members_instance = _members.InstanceMethods.StartCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (native__members_instance.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same four slots.
				_members.InstanceMethods.FinishCreateInstance ("(Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse;Ljava/lang/String;)V", (this), __args);
			} finally {
				// Deletes the message's local reference on every path.
				JNIEnv.DeleteLocalRef (native_message);
				// Keeps the three wrapper arguments reachable until both creation steps are over.
				global::System.GC.KeepAlive (type);
				global::System.GC.KeepAlive (promotion);
				global::System.GC.KeepAlive (possibleDiscounts);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']/method[@name='getMessage' and count(parameter)=0]"
		public unsafe string? Message {
			// Reads the Java message as a .NET string on each access.
			[global::Android.Runtime.Register ("getMessage", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMessage.()Ljava/lang/String;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A Java null message gives a .NET null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']/method[@name='getPossibleDiscounts' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PossibleDiscountsResponse? PossibleDiscounts {
			// Returns the PossibleDiscountsResponse wrapper, or null.
			[global::Android.Runtime.Register ("getPossibleDiscounts", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse;", "")]
			get {
				const string __id = "getPossibleDiscounts.()Lcloud/mellelia/mobile_sdk/models/operation/response/PossibleDiscountsResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned local reference, reusing a registered wrapper when one
					// exists.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PossibleDiscountsResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']/method[@name='getPromotion' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionResponse? Promotion {
			// Returns the PromotionResponse wrapper, or null, through a new JNI call on each read.
			[global::Android.Runtime.Register ("getPromotion", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;", "")]
			get {
				const string __id = "getPromotion.()Lcloud/mellelia/mobile_sdk/models/operation/response/PromotionResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// GetObject takes ownership of the returned reference.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.PromotionResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.response']/class[@name='ContentResponse']/method[@name='getType' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentTypeResponse? Type {
			// Calls the Java getType getter and returns a ContentTypeResponse wrapper; this is
			// unrelated to System.Type or GetType().
			[global::Android.Runtime.Register ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/response/ContentTypeResponse;";
				try {

					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// A null result means the Java getter returned null.
					return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Response.ContentTypeResponse> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

	}
}
