/*
 * Wraps a Java customer request object so managed code can build one through JNI and read its
 * fields back. Either public constructor turns its managed arguments into JNI references and packs
 * them into an argument array. The array follows the exact order of one Java constructor
 * signature. The shared _members table then creates the Java object, and the temporary references
 * are released afterwards. Every property getter calls a no-argument Java getter through the same
 * _members table and wraps the returned local reference as a managed object, string or list. The
 * protected constructor wraps a Java object that already exists instead of creating one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;
using Java.Lang;


namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Request {

	// Metadata.xml XPath class reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']"
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest", DoNotGenerateAcw=true)]
	public class CustomerRequest : global::Java.Lang.Object {
		/// <summary>
		/// Raw handle of the Java class bound to this type, taken from the shared _members table.
		/// It is internal so that other bindings in the assembly can reach the class without
		/// needing a CustomerRequest instance.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the member table it uses to find this class's Java
		/// methods. It is the same static instance for every CustomerRequest.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base type the Java class handle of this binding, paired with ThresholdType
		/// below for the managed side.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed type registered with _members, here typeof(CustomerRequest), so a managed
		/// subclass still reports this binding type rather than its own.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper takes over the given reference or leaves it with the caller. The runtime uses
		/// this path when it must wrap a CustomerRequest that comes from Java.
		/// </summary>
		protected CustomerRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The single member table for the class, keyed by the JNI class name. Every constructor
		/// and getter here finds its Java method through it, so the name must match the Register
		/// attribute on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/request/CustomerRequest", typeof (CustomerRequest));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/constructor[@name='CustomerRequest' and count(parameter)=12 and parameter[1][@type='java.lang.String'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.DiscountCardRequest'] and parameter[3][@type='cloud.mellelia.mobile_sdk.models.operation.DateOnly'] and parameter[4][@type='cloud.mellelia.mobile_sdk.models.operation.Sex'] and parameter[5][@type='java.util.TimeZone'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='cloud.mellelia.mobile_sdk.models.operation.request.AreaRequest'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='java.lang.String'] and parameter[10][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[11][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'] and parameter[12][@type='java.util.List']]"
		[Register (".ctor", "(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;Lcloud/mellelia/mobile_sdk/models/operation/Sex;Ljava/util/TimeZone;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", "")]
		public unsafe CustomerRequest (string? authenticationTicket, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? discountCard, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateOnly? birthDate, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex? sex, global::Java.Util.TimeZone? timeZone, string? fullName, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? area, string? email, string? mobilePhone, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields, global::System.Collections.Generic.IList<SubscriptionRequest>? subscriptions)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, as when Java constructs this
			// type and the runtime activates the managed peer. Creating a second Java object here
			// must be skipped.
			if (Handle != IntPtr.Zero)
				return;

			  			// Each string argument becomes a new JNI local reference before the try
			  			// block, so the finally block can release all of them. Local references
			  			// are tied to this thread and stay valid only until they are deleted.
			  			global::System.IntPtr local_authenticationTicket = global::Android.Runtime.JNIEnv.NewString (authenticationTicket);
			  			global::System.IntPtr local_fullName = global::Android.Runtime.JNIEnv.NewString (fullName);
			  			global::System.IntPtr local_email = global::Android.Runtime.JNIEnv.NewString (email);
			  			global::System.IntPtr local_mobilePhone = global::Android.Runtime.JNIEnv.NewString (mobilePhone);
			  			// Copies the managed subscriptions into a Java list and returns a local
			  			// reference to it. Like the strings, it is released in finally, after the
			  			// Java constructor has received it.
			  			global::System.IntPtr native_subscriptions = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SubscriptionRequest>.ToLocalJniHandle (subscriptions);
			try {

				// Twelve slots on the stack, one per parameter of the Java constructor signature
				// below. The slot order must match the signature exactly: for example, slot 6
				// holds the area because the signature's seventh type is AreaRequest.
				JniArgumentValue* __args = stackalloc JniArgumentValue [12];
				__args [0] = new JniArgumentValue (local_authenticationTicket);
				// Wrapped Java objects pass their existing handle, and a null argument becomes
				// IntPtr.Zero, which Java receives as null. No new reference is created for these
				// slots, so none of them are deleted in finally.
				__args [1] = new JniArgumentValue ((discountCard == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountCard).Handle);
				__args [2] = new JniArgumentValue ((birthDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) birthDate).Handle);
				__args [3] = new JniArgumentValue ((sex == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sex).Handle);
				__args [4] = new JniArgumentValue ((timeZone == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timeZone).Handle);
				__args [5] = new JniArgumentValue (local_fullName);
				__args [6] = new JniArgumentValue ((area == null) ? IntPtr.Zero : ((global::Java.Lang.Object) area).Handle);
				__args [7] = new JniArgumentValue (local_email);
				__args [8] = new JniArgumentValue (local_mobilePhone);
				__args [9] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [10] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [11] = new JniArgumentValue (native_subscriptions);
				// Creation starts against this.GetType() rather than typeof(CustomerRequest), so a
				// managed subclass gets an instance of its own Java type. The signature string
				// selects the twelve-argument Java constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;Lcloud/mellelia/mobile_sdk/models/operation/Sex;Ljava/util/TimeZone;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", this.GetType (), __args);
				// TransferLocalRef hands the new reference to this wrapper, which then owns it, so
				// it must not be deleted here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature and arguments. It has to follow
				// SetHandle because it operates on this wrapper.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;Lcloud/mellelia/mobile_sdk/models/operation/Sex;Ljava/util/TimeZone;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", this, __args);
			} finally {
				// Runs whether or not creation throws, freeing the temporary string and list
				// references. Deleting a local reference does not affect what the Java object
				// stored from it.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_authenticationTicket);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_fullName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_email);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_mobilePhone);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subscriptions);
				// Keeps each wrapper argument reachable until the JNI call has returned. Otherwise
				// the garbage collector could finalize it and release the handle that was copied
				// into the argument array.
				GC.KeepAlive (discountCard);
				GC.KeepAlive (birthDate);
				GC.KeepAlive (sex);
				GC.KeepAlive (timeZone);
				GC.KeepAlive (area);
				GC.KeepAlive (ids);
				GC.KeepAlive (customFields);
				GC.KeepAlive (subscriptions);
			}
		}
		// Metadata.xml XPath constructor reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/constructor[@name='CustomerRequest' and count(parameter)=14 and parameter[1][@type='java.lang.String'] and parameter[2][@type='cloud.mellelia.mobile_sdk.models.operation.request.DiscountCardRequest'] and parameter[3][@type='cloud.mellelia.mobile_sdk.models.operation.DateOnly'] and parameter[4][@type='cloud.mellelia.mobile_sdk.models.operation.Sex'] and parameter[5][@type='java.util.TimeZone'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String'] and parameter[9][@type='cloud.mellelia.mobile_sdk.models.operation.request.AreaRequest'] and parameter[10][@type='java.lang.String'] and parameter[11][@type='java.lang.String'] and parameter[12][@type='cloud.mellelia.mobile_sdk.models.operation.Ids'] and parameter[13][@type='cloud.mellelia.mobile_sdk.models.operation.CustomFields'] and parameter[14][@type='java.util.List']]"
		[Register (".ctor", "(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;Lcloud/mellelia/mobile_sdk/models/operation/Sex;Ljava/util/TimeZone;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", "")]
		public unsafe CustomerRequest (string? authenticationTicket, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? discountCard, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateOnly? birthDate, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex? sex, global::Java.Util.TimeZone? timeZone, string? lastName, string? firstName, string? middleName, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? area, string? email, string? mobilePhone, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? ids, global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? customFields, global::System.Collections.Generic.IList<SubscriptionRequest>? subscriptions)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same activation check as the twelve-argument constructor: an existing handle means
			// the Java object is already there.
			if (Handle != IntPtr.Zero)
				return;

			  			// Same conversion as the twelve-argument constructor, except that the
			  			// single full name is replaced by separate last, first and middle name
			  			// strings. All of them are released in finally.
			  			global::System.IntPtr local_authenticationTicket = global::Android.Runtime.JNIEnv.NewString (authenticationTicket);
			  			global::System.IntPtr local_lastName = global::Android.Runtime.JNIEnv.NewString (lastName);
			  			global::System.IntPtr local_firstName = global::Android.Runtime.JNIEnv.NewString (firstName);
			  			global::System.IntPtr local_middleName = global::Android.Runtime.JNIEnv.NewString (middleName);
			  			global::System.IntPtr local_email = global::Android.Runtime.JNIEnv.NewString (email);
			  			global::System.IntPtr local_mobilePhone = global::Android.Runtime.JNIEnv.NewString (mobilePhone);
			  			// The subscriptions list gets its own local reference, freed together with
			  			// the strings.
			  			global::System.IntPtr native_subscriptions = global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SubscriptionRequest>.ToLocalJniHandle (subscriptions);
			try {

				// Fourteen slots. The three name strings occupy slots 5 to 7, which moves area to
				// slot 8, email to 9 and subscriptions to 13, matching the fourteen-type signature
				// below. Reusing the twelve-argument order here would send strings where Java
				// expects an AreaRequest.
				JniArgumentValue* __args = stackalloc JniArgumentValue [14];
				__args [0] = new JniArgumentValue (local_authenticationTicket);
				__args [1] = new JniArgumentValue ((discountCard == null) ? IntPtr.Zero : ((global::Java.Lang.Object) discountCard).Handle);
				__args [2] = new JniArgumentValue ((birthDate == null) ? IntPtr.Zero : ((global::Java.Lang.Object) birthDate).Handle);
				__args [3] = new JniArgumentValue ((sex == null) ? IntPtr.Zero : ((global::Java.Lang.Object) sex).Handle);
				__args [4] = new JniArgumentValue ((timeZone == null) ? IntPtr.Zero : ((global::Java.Lang.Object) timeZone).Handle);
				// The name order is last, first, middle, as in the parameter list and the
				// signature. Swapping two of these would still match the types, so JNI would not
				// catch the mistake.
				__args [5] = new JniArgumentValue (local_lastName);
				__args [6] = new JniArgumentValue (local_firstName);
				__args [7] = new JniArgumentValue (local_middleName);
				// The area handle sits at slot 8 in this constructor, against slot 6 in the other
				// one.
				__args [8] = new JniArgumentValue ((area == null) ? IntPtr.Zero : ((global::Java.Lang.Object) area).Handle);
				__args [9] = new JniArgumentValue (local_email);
				__args [10] = new JniArgumentValue (local_mobilePhone);
				__args [11] = new JniArgumentValue ((ids == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ids).Handle);
				__args [12] = new JniArgumentValue ((customFields == null) ? IntPtr.Zero : ((global::Java.Lang.Object) customFields).Handle);
				__args [13] = new JniArgumentValue (native_subscriptions);
				// The signature picks the fourteen-argument Java constructor. It must stay
				// identical to the one passed to FinishCreateInstance and to the Register
				// attribute.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;Lcloud/mellelia/mobile_sdk/models/operation/Sex;Ljava/util/TimeZone;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", this.GetType (), __args);
				// From here the wrapper owns the new Java object's reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;Lcloud/mellelia/mobile_sdk/models/operation/Sex;Ljava/util/TimeZone;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;Ljava/lang/String;Ljava/lang/String;Lcloud/mellelia/mobile_sdk/models/operation/Ids;Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;Ljava/util/List;)V", this, __args);
			} finally {
				// Releases the six string references and the list reference, even when
				// construction fails.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_authenticationTicket);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_lastName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_firstName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_middleName);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_email);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (local_mobilePhone);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_subscriptions);
				// Holds the wrapper arguments alive until the Java constructor has run.
				GC.KeepAlive (discountCard);
				GC.KeepAlive (birthDate);
				GC.KeepAlive (sex);
				GC.KeepAlive (timeZone);
				GC.KeepAlive (area);
				GC.KeepAlive (ids);
				GC.KeepAlive (customFields);
				GC.KeepAlive (subscriptions);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getArea' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest? Area {
			// Each getter calls its Java method nonvirtually, so this class's implementation runs
			// even if a Java subclass overrides it. It passes null because the method takes no
			// arguments.
			[Register ("getArea", "()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;", "")]
			get {
				// __id combines the Java method name with its JNI signature. _members uses this
				// key to find the method, so if it does not match the Java class the lookup fails.
				const string __id = "getArea.()Lcloud/mellelia/mobile_sdk/models/operation/request/AreaRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject takes ownership of the returned local reference and yields a managed
				// AreaRequest wrapper; a Java null comes back as null.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.AreaRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getAuthenticationTicket' and count(parameter)=0]"
		public unsafe string? AuthenticationTicket {
			// Reads the ticket as a Java string.
			[Register ("getAuthenticationTicket", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAuthenticationTicket.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString converts the Java string to a managed string and, because of
				// TransferLocalRef, releases the local reference afterwards.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getBirthDate' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateOnly? BirthDate {
			// Returns a wrapper for the SDK's own DateOnly binding type, not System.DateOnly.
			[Register ("getBirthDate", "()Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;", "")]
			get {
				const string __id = "getBirthDate.()Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// The wrapper takes over the returned reference.
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.DateOnly> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getCustomFields' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields? CustomFields {
			// Wraps the returned custom-fields object; the wrapper owns the reference from here
			// on.
			[Register ("getCustomFields", "()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;", "")]
			get {
				const string __id = "getCustomFields.()Lcloud/mellelia/mobile_sdk/models/operation/CustomFields;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.CustomFields> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getDiscountCard' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest? DiscountCard {
			// Wraps the discount card object returned by Java in the same way as the other
			// object-valued getters.
			[Register ("getDiscountCard", "()Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;", "")]
			get {
				const string __id = "getDiscountCard.()Lcloud/mellelia/mobile_sdk/models/operation/request/DiscountCardRequest;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.DiscountCardRequest> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getEmail' and count(parameter)=0]"
		public unsafe string? Email {
			// Converted to a managed string, so the Java string reference is not kept.
			[Register ("getEmail", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getEmail.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getFirstName' and count(parameter)=0]"
		public unsafe string? FirstName {
			// Only the fourteen-argument constructor takes a firstName. What this returns for an
			// object built from a full name depends on the Java getter.
			[Register ("getFirstName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFirstName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getFullName' and count(parameter)=0]"
		public unsafe string? FullName {
			// Only the twelve-argument constructor takes fullName. The result for an object built
			// from separate name parts depends on the Java getter.
			[Register ("getFullName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFullName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getIds' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids? Ids {
			// Wraps the returned Ids object.
			[Register ("getIds", "()Lcloud/mellelia/mobile_sdk/models/operation/Ids;", "")]
			get {
				const string __id = "getIds.()Lcloud/mellelia/mobile_sdk/models/operation/Ids;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Ids> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getLastName' and count(parameter)=0]"
		public unsafe string? LastName {
			// Set only through the fourteen-argument constructor's lastName parameter.
			[Register ("getLastName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getLastName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getMiddleName' and count(parameter)=0]"
		public unsafe string? MiddleName {
			// Set only through the fourteen-argument constructor's middleName parameter.
			[Register ("getMiddleName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMiddleName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getMobilePhone' and count(parameter)=0]"
		public unsafe string? MobilePhone {
			// Converted to a managed string in the same way as Email.
			[Register ("getMobilePhone", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getMobilePhone.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getSex' and count(parameter)=0]"
		public unsafe global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex? Sex {
			// Sex is a Java object here, not a managed enum, so it is wrapped through GetObject
			// like the other object-valued getters.
			[Register ("getSex", "()Lcloud/mellelia/mobile_sdk/models/operation/Sex;", "")]
			get {
				const string __id = "getSex.()Lcloud/mellelia/mobile_sdk/models/operation/Sex;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Sex> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getSubscriptions' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SubscriptionRequest>? Subscriptions {
			// The Java getter returns a java.util.List.
			[Register ("getSubscriptions", "()Ljava/util/List;", "")]
			get {
				const string __id = "getSubscriptions.()Ljava/util/List;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// FromJniHandle wraps the returned list as a JavaList of SubscriptionRequest, so
				// the result is a wrapper over that Java list rather than a managed copy.
				return global::Android.Runtime.JavaList<global::Cloud.Mellelia.Mobile_sdk.Models.Operation.Request.SubscriptionRequest>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='cloud.mellelia.mobile_sdk.models.operation.request']/class[@name='CustomerRequest']/method[@name='getTimeZone' and count(parameter)=0]"
		public unsafe string? TimeZone {
			// The Java getter's signature returns java.lang.String, so this property yields a
			// string even though both constructors take a java.util.TimeZone. Code reading it gets
			// text back, not a TimeZone object.
			[Register ("getTimeZone", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getTimeZone.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
