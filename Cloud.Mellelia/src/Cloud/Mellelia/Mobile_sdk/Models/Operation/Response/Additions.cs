/*
 * Wraps four Java model classes as managed peers over JNI: a limit record, a two-constant enum of
 * limit kinds, a manufacturer record with a name, and a nearest-expiration record with a total and
 * a date. Each class keeps one static JniPeerMembers table keyed by its Java class name, and every
 * constructor, getter and static call goes through that table. Constructors create the Java
 * object, attach its reference to the wrapper with SetHandle, then finish construction. Getters
 * call the Java accessor and wrap what it returns, so every read crosses JNI and nothing is cached
 * on the managed side.
 */
namespace Cloud.Mellelia.Mobile_sdk.Models.Operation.Response {
	/// <summary>
	/// DoNotGenerateAcw = true binds this managed type to an existing Java class rather than having
	/// a Java callable wrapper produced for it, so the Java class name here must match the real
	/// class exactly.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/LimitResponse", DoNotGenerateAcw = true)]
	public class LimitResponse : global::Java.Lang.Object {
		/// <summary>
		/// Per-class lookup table: JniPeerType resolves the Java class behind class_ref and
		/// ThresholdClass, and InstanceMethods looks up constructors and methods by the
		/// name-and-signature strings used below.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/LimitResponse", typeof (LimitResponse));

		internal static global::System.IntPtr class_ref {
			// Raw JNI class handle for this Java class, visible inside the assembly; it comes from
			// the shared table, so repeated calls do not look the class up again.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report this wrapper's Java class and managed type to
		/// the base Java.Lang.Object; both read the same _members table as the rest of the class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the reference passed in or leaves it with the caller.
		/// </summary>
		protected LimitResponse (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe LimitResponse () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// Handle is already nonzero when a Java object was bound before this body ran;
			// returning here keeps a second Java instance from being created for the same wrapper.
			if (Handle != global::System.IntPtr.Zero)
				return;

			// GetType() is passed rather than the fixed class so that a managed subclass is
			// matched to its own type during creation.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// The handle has to be set between the start and finish calls, because
			// FinishCreateInstance works on this wrapper's object; TransferLocalRef lets the
			// wrapper take over the local reference so it is not leaked.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;Ljava/lang/Object;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;)V", "")]
		public unsafe LimitResponse (LimitTypeResponse type, AmountResponse amount, global::Java.Lang.Object used, DateTime untilDateTimeUtc, PeriodType period) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// This JNI descriptor selects the five-argument Java constructor; its parameter order
			// must match the order of the __args slots below, or the call would pass values to the
			// wrong parameters.
			const string __id = "(Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;Ljava/lang/Object;Lcloud/mellelia/mobile_sdk/models/operation/DateTime;Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;)V";

			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				// Five argument slots on the stack, one per parameter in descriptor order: type,
				// amount, used, untilDateTimeUtc, period.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				// A null managed argument becomes IntPtr.Zero, which Java receives as null; for
				// example, passing type = null leaves __args[0] as a null reference instead of
				// throwing here.
				__args [0] = new global::Java.Interop.JniArgumentValue (type == null ? global::System.IntPtr.Zero : type.Handle);
				__args [1] = new global::Java.Interop.JniArgumentValue (amount == null ? global::System.IntPtr.Zero : amount.Handle);
				// used is typed as java.lang.Object, so any Java-backed value can be passed; its
				// handle is forwarded without conversion.
				__args [2] = new global::Java.Interop.JniArgumentValue (used == null ? global::System.IntPtr.Zero : used.Handle);
				__args [3] = new global::Java.Interop.JniArgumentValue (untilDateTimeUtc == null ? global::System.IntPtr.Zero : untilDateTimeUtc.Handle);
				__args [4] = new global::Java.Interop.JniArgumentValue (period == null ? global::System.IntPtr.Zero : period.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// KeepAlive keeps each managed argument reachable until the Java call has
				// returned, so its handle, copied as a raw IntPtr into __args, stays valid during
				// the call.
				global::System.GC.KeepAlive (type);
				global::System.GC.KeepAlive (amount);
				global::System.GC.KeepAlive (used);
				global::System.GC.KeepAlive (untilDateTimeUtc);
				global::System.GC.KeepAlive (period);
			}
		}

		/// <summary>
		/// Each read calls the Java getter again; two reads may return two wrapper lookups of the
		/// same Java object, but no managed copy of the amount is held.
		/// </summary>
		public unsafe AmountResponse Amount {
			[global::Android.Runtime.Register ("getAmount", "()Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;", "")]
			get {
				const string __id = "getAmount.()Lcloud/mellelia/mobile_sdk/models/operation/response/AmountResponse;";
				// The nonvirtual call invokes this class's own getAmount even if the Java object
				// is of a subclass that overrides it.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject reuses an existing wrapper for the returned Java object or creates
				// one, takes over the local reference, and gives null when Java returned null.
				return global::Java.Lang.Object.GetObject<AmountResponse> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe PeriodType Period {
			[global::Android.Runtime.Register ("getPeriod", "()Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;", "")]
			get {
				const string __id = "getPeriod.()Lcloud/mellelia/mobile_sdk/models/operation/response/PeriodType;";
				// Same pattern as Amount: one nonvirtual JNI call to getPeriod per read, with a
				// null result staying null.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<PeriodType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe LimitTypeResponse Type {
			[global::Android.Runtime.Register ("getType", "()Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;", "")]
			get {
				const string __id = "getType.()Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;";
				// Reads the limit kind as one of the LimitTypeResponse constants; compare it
				// against GroupLimit or PersonalLimit from the enum below.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<LimitTypeResponse> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe DateTime UntilDateTimeUtc {
			[global::Android.Runtime.Register ("getUntilDateTimeUtc", "()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;", "")]
			get {
				const string __id = "getUntilDateTimeUtc.()Lcloud/mellelia/mobile_sdk/models/operation/DateTime;";
				// Returns the Java-side DateTime model type from this package, not
				// System.DateTime; converting it to a .NET value is left to the caller.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<DateTime> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns a boxed java.lang.Double that can be null rather than a C# double; callers need
		/// a null check before reading its numeric value.
		/// </summary>
		[global::Android.Runtime.Register ("usedAmount", "()Ljava/lang/Double;", "")]
		public unsafe global::Java.Lang.Double UsedAmount ()
		{
			const string __id = "usedAmount.()Ljava/lang/Double;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}

		[global::Android.Runtime.Register ("usedResponse", "()Lcloud/mellelia/mobile_sdk/models/operation/response/UsedResponse;", "")]
		public unsafe UsedResponse UsedResponse ()
		{
			// Calls Java usedResponse on every invocation and wraps the result, so a null from
			// Java comes back as null here.
			const string __id = "usedResponse.()Lcloud/mellelia/mobile_sdk/models/operation/response/UsedResponse;";
			var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<UsedResponse> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
		}
	}

	/// <summary>
	/// Wraps a Java enum with two constants; instances are never created from managed code and are
	/// only obtained from its static fields, ValueOf or Values.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse", DoNotGenerateAcw = true)]
	public sealed class LimitTypeResponse : global::Java.Lang.Enum {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse", typeof (LimitTypeResponse));

		[global::Android.Runtime.Register ("GROUP_LIMIT")]
		public static LimitTypeResponse GroupLimit {
			get {
				// The static field is read through JNI on every access, and GetObject maps the
				// returned reference to a managed wrapper of the enum constant.
				const string __id = "GROUP_LIMIT.Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<LimitTypeResponse> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("PERSONAL_LIMIT")]
		public static LimitTypeResponse PersonalLimit {
			get {
				// Same lookup as GroupLimit, against the PERSONAL_LIMIT static field.
				const string __id = "PERSONAL_LIMIT.Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;";
				var __v = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<LimitTypeResponse> (__v.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		internal static global::System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal so that only the runtime and this assembly wrap existing Java constants; there
		/// is no public constructor because enum values come from Java.
		/// </summary>
		internal LimitTypeResponse (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;", "")]
		public static unsafe LimitTypeResponse ValueOf (string value)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;";
			// NewString copies value into a new Java string local reference, which the finally
			// block deletes whether or not valueOf throws.
			global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
				// Java's enum valueOf matches the exact constant name, so ValueOf("GROUP_LIMIT")
				// yields the same constant as GroupLimit, while an unknown or differently cased
				// name makes the Java call throw.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<LimitTypeResponse> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
			}
		}

		[global::Android.Runtime.Register ("values", "()[Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;", "")]
		public static unsafe LimitTypeResponse[] Values ()
		{
			const string __id = "values.()[Lcloud/mellelia/mobile_sdk/models/operation/response/LimitTypeResponse;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// GetArray copies the Java array into a new managed array of wrappers in Java
			// declaration order and takes over the array's local reference; changing the returned
			// array does not affect the enum.
			return (LimitTypeResponse[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (LimitTypeResponse));
		}
	}

	/// <summary>
	/// Wraps the Java manufacturer model, which carries a single name readable through Name.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse", DoNotGenerateAcw = true)]
	public class ManufacturerResponse : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/ManufacturerResponse", typeof (ManufacturerResponse));

		internal static global::System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ManufacturerResponse (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ManufacturerResponse () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (Handle != global::System.IntPtr.Zero)
				return;

			// Same start, SetHandle, finish sequence as the LimitResponse no-argument constructor,
			// against the ()V constructor.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe ManufacturerResponse (string name) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/String;)V";

			if (Handle != global::System.IntPtr.Zero)
				return;

			// The .NET string is copied into a Java string local reference for the constructor
			// call; the finally block releases that reference once construction has finished or
			// failed.
			global::System.IntPtr native_name = global::Android.Runtime.JNIEnv.NewString (name);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_name);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				// The same __args pointer is passed to both calls so the finish step sees the
				// identical argument list used at the start.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_name);
			}
		}

		public unsafe string Name {
			[global::Android.Runtime.Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetString copies the Java string into a .NET string and releases the local
				// reference; a null Java name comes back as null.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
	}

	/// <summary>
	/// Wraps the Java model pairing a total with a DateOnly date; both values are read back only
	/// through the Java getters.
	/// </summary>
	[global::Android.Runtime.Register ("cloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse", DoNotGenerateAcw = true)]
	public class NearestExpirationResponse : global::Java.Lang.Object {
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("cloud/mellelia/mobile_sdk/models/operation/response/NearestExpirationResponse", typeof (NearestExpirationResponse));

		internal static global::System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected NearestExpirationResponse (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe NearestExpirationResponse () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			if (Handle != global::System.IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;)V", "")]
		public unsafe NearestExpirationResponse (global::Java.Lang.Double total, DateOnly date) : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "(Ljava/lang/Double;Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;)V";

			if (Handle != global::System.IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				// total is a boxed java.lang.Double, so a null total is passed to Java as null
				// rather than as zero.
				__args [0] = new global::Java.Interop.JniArgumentValue (total == null ? global::System.IntPtr.Zero : total.Handle);
				// date is the Java DateOnly model type from this package, passed by handle; null
				// becomes a Java null.
				__args [1] = new global::Java.Interop.JniArgumentValue (date == null ? global::System.IntPtr.Zero : date.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps both arguments reachable until the Java constructor has returned, since
				// only their raw handles were stored in __args.
				global::System.GC.KeepAlive (total);
				global::System.GC.KeepAlive (date);
			}
		}

		public unsafe DateOnly Date {
			[global::Android.Runtime.Register ("getDate", "()Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;", "")]
			get {
				const string __id = "getDate.()Lcloud/mellelia/mobile_sdk/models/operation/DateOnly;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Each read calls getDate through JNI and wraps the returned DateOnly, or returns
				// null when Java has none.
				return global::Java.Lang.Object.GetObject<DateOnly> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Java.Lang.Double Total {
			[global::Android.Runtime.Register ("getTotal", "()Ljava/lang/Double;", "")]
			get {
				const string __id = "getTotal.()Ljava/lang/Double;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Returns the boxed Java Double as stored, possibly null; nothing converts it to a
				// .NET double here.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Double> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
