/*
 * Wraps the Java view class com/lordaza/layout/SwipeLayout as a managed FrameLayout subclass, so
 * C# code can create it, read its swipe state and open or close it. Each public member forwards to
 * the Java method with the same JNI signature through the shared _members table. Each static n_
 * method, handed out lazily by its Get...Handler and cached in a cb_ field, lets Java call back
 * into managed code, so an override in a managed subclass answers calls made from the Java side.
 * Setters that return SwipeLayout map the Java result back to a managed peer, which allows chained
 * calls. The nested listener types bridge SwipeActionsListener both ways: the invoker wraps a
 * Java-only implementation, and the implementor turns Java callbacks into .NET handler calls.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Java.Interop;

namespace Com.Lordaza.Layout {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']"
	[global::Android.Runtime.Register ("com/lordaza/layout/SwipeLayout", DoNotGenerateAcw=true)]
	public class SwipeLayout : global::Android.Widget.FrameLayout {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/field[@name='HORIZONTAL']"
		[Register ("HORIZONTAL")]
		public const int Horizontal = (int) 3;

		/// <summary>
		/// This is the Java class handle for com/lordaza/layout/SwipeLayout, looked up once through
		/// _members. ThresholdClass returns it.
		/// </summary>
		internal static IntPtr class_ref {
			// Reading this goes through the static _members field, so it works before any
			// SwipeLayout instance exists and returns the same class handle for every instance.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Every instance returns the one static _members table, which pairs the Java class name
		/// with the managed SwipeLayout type. All the instance calls below resolve their method IDs
		/// through it.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and which managed
		/// type this binding level stands for. The runtime uses that pairing when a managed
		/// subclass calls a base member that is bound here.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// ManagedPeerType is the typeof(SwipeLayout) passed to XAPeerMembers below. A managed
		/// subclass that does not override this property still reports SwipeLayout here, not its
		/// own type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java SwipeLayout, for example one
		/// returned from a Java call, without creating a new Java object. The transfer value says
		/// whether this wrapper takes over the incoming reference and later releases it.
		/// </summary>
		protected SwipeLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SwipeLayout (global::Android.Content.Context context, global::Android.Util.IAttributeSet attrs) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java constructor: a Context and an AttributeSet, returning
			// void. The same string goes to both StartCreateInstance and FinishCreateInstance, so
			// both steps select the same constructor.
			const string __id = "(Landroid/content/Context;Landroid/util/AttributeSet;)V";

			// A non-zero Handle means a Java object was already bound to this peer before the body
			// ran. Creating a second Java object here would leave one of them without a partner,
			// so the constructor returns and keeps the existing handle.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// Two argument slots, in the order the signature lists them. The stack memory
				// lasts only for this constructor call, which is enough because the JNI call reads
				// the values before returning.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null context or attrs is passed as IntPtr.Zero, which Java receives as null.
				// Nothing here rejects null, so any need for a real Context is enforced, if at
				// all, by the Java constructor.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (attrs == null ? IntPtr.Zero : ((global::Java.Lang.Object) attrs).Handle);
				// The runtime type is passed rather than typeof(SwipeLayout), so a managed
				// subclass gets an instance of its own Java class and its overrides can be reached
				// from Java. __r is the raw reference to the new object.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				// The handle is stored before FinishCreateInstance, so this managed object is
				// already bound to its Java object when the second step runs. TransferLocalRef
				// makes the wrapper own the local reference from __r.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same __id and __args as the start call. The two
				// calls work only as a pair with matching signature and arguments.
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Only the raw handles of context and attrs went into __args. These calls keep
				// both managed wrappers reachable until the Java call has returned, so a
				// collection during the call cannot release the references still in use.
				GC.KeepAlive (context);
				GC.KeepAlive (attrs);
			}
		}

		/// <summary>
		/// Cache for the delegate that serves Java's getCurrentDirection callback. It stays null
		/// until the runtime first asks for the handler, and after that the same delegate is
		/// returned.
		/// </summary>
		static Delegate cb_getCurrentDirection;
#pragma warning disable 0169
		/// <summary>
		/// This is the handler named in the Register attribute on CurrentDirection. The runtime
		/// asks it for the native implementation when a managed subclass's Java class forwards
		/// getCurrentDirection, and JNINativeWrapper adapts n_GetCurrentDirection for calls
		/// arriving from native code.
		/// </summary>
		static Delegate GetGetCurrentDirectionHandler ()
		{
			if (cb_getCurrentDirection == null)
				cb_getCurrentDirection = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentDirection);
			return cb_getCurrentDirection;
		}

		/// <summary>
		/// GetObject maps native__this to its managed peer. DoNotTransfer leaves Java's reference
		/// with the Java caller. Reading the virtual property lets a managed override supply the
		/// int returned to Java.
		/// </summary>
		static int n_GetCurrentDirection (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentDirection;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter calls Java's getCurrentDirection through _members. For a managed subclass,
		/// InvokeVirtualInt32Method makes a non-virtual call, so base.CurrentDirection inside an
		/// override reaches the Java code instead of looping back through n_GetCurrentDirection.
		/// </summary>
		public virtual unsafe int CurrentDirection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='getCurrentDirection' and count(parameter)=0]"
			[Register ("getCurrentDirection", "()I", "GetGetCurrentDirectionHandler")]
			get {
				// Lookup key for the method ID: the Java method name, a dot, then its JNI
				// signature, here no arguments and an int result. _members resolves it against the
				// Java class.
				const string __id = "getCurrentDirection.()I";
				try {
					// null stands for the empty argument list, because getCurrentDirection takes
					// no parameters.
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isEnabledSwipe. Its Func returns bool because the Java method
		/// returns a JNI boolean.
		/// </summary>
		static Delegate cb_isEnabledSwipe;
#pragma warning disable 0169
		static Delegate GetIsEnabledSwipeHandler ()
		{
			if (cb_isEnabledSwipe == null)
				cb_isEnabledSwipe = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnabledSwipe);
			return cb_isEnabledSwipe;
		}

		/// <summary>
		/// Sends the virtual EnabledSwipe getter's value back to Java, so a managed override
		/// decides what isEnabledSwipe reports on the Java side.
		/// </summary>
		static bool n_IsEnabledSwipe (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EnabledSwipe;
		}
#pragma warning restore 0169

		/// <summary>
		/// The setter is a separate Java method, setEnabledSwipe, so it has its own cached
		/// delegate. The delegate is an Action because that Java method returns void.
		/// </summary>
		static Delegate cb_setEnabledSwipe_Z;
#pragma warning disable 0169
		static Delegate GetSetEnabledSwipe_ZHandler ()
		{
			if (cb_setEnabledSwipe_Z == null)
				cb_setEnabledSwipe_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetEnabledSwipe_Z);
			return cb_setEnabledSwipe_Z;
		}

		/// <summary>
		/// Java's boolean argument arrives as enabledSwipe and is assigned through the virtual
		/// setter, so a managed override of EnabledSwipe also sees writes made from Java.
		/// </summary>
		static void n_SetEnabledSwipe_Z (IntPtr jnienv, IntPtr native__this, bool enabledSwipe)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.EnabledSwipe = enabledSwipe;
		}
#pragma warning restore 0169

		/// <summary>
		/// EnabledSwipe is the only property here with both a getter and a setter. The other flags
		/// are read-only properties paired with chaining Set methods. No managed copy is kept, so
		/// each read asks Java and each write goes straight to it.
		/// </summary>
		public virtual unsafe bool EnabledSwipe {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isEnabledSwipe' and count(parameter)=0]"
			[Register ("isEnabledSwipe", "()Z", "GetIsEnabledSwipeHandler")]
			get {
				const string __id = "isEnabledSwipe.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setEnabledSwipe' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setEnabledSwipe", "(Z)V", "GetSetEnabledSwipe_ZHandler")]
			set {
				// Signature (Z)V: one boolean in, nothing returned.
				const string __id = "setEnabledSwipe.(Z)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// value is the bool being assigned, carried as the single JNI boolean
					// argument.
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isClosed callback, filled on the first request from the
		/// runtime.
		/// </summary>
		static Delegate cb_isClosed;
#pragma warning disable 0169
		static Delegate GetIsClosedHandler ()
		{
			if (cb_isClosed == null)
				cb_isClosed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsClosed);
			return cb_isClosed;
		}

		/// <summary>
		/// Lets a managed override of IsClosed answer when Java itself calls isClosed on this
		/// object.
		/// </summary>
		static bool n_IsClosed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsClosed;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only. Each read is a fresh JNI call with no caching on the managed side, so two
		/// reads in a row report whatever Java holds at each moment.
		/// </summary>
		public virtual unsafe bool IsClosed {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isClosed' and count(parameter)=0]"
			[Register ("isClosed", "()Z", "GetIsClosedHandler")]
			get {
				const string __id = "isClosed.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isContinuousSwipe callback.
		/// </summary>
		static Delegate cb_isContinuousSwipe;
#pragma warning disable 0169
		static Delegate GetIsContinuousSwipeHandler ()
		{
			if (cb_isContinuousSwipe == null)
				cb_isContinuousSwipe = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsContinuousSwipe);
			return cb_isContinuousSwipe;
		}

		/// <summary>
		/// Forwards Java's isContinuousSwipe call to the virtual property, so an override can
		/// replace the Java answer.
		/// </summary>
		static bool n_IsContinuousSwipe (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsContinuousSwipe;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the continuous-swipe flag. The write side is SetContinuousSwipe, a method
		/// that returns the layout rather than a property setter.
		/// </summary>
		public virtual unsafe bool IsContinuousSwipe {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isContinuousSwipe' and count(parameter)=0]"
			[Register ("isContinuousSwipe", "()Z", "GetIsContinuousSwipeHandler")]
			get {
				const string __id = "isContinuousSwipe.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isFreeDragAfterOpen callback.
		/// </summary>
		static Delegate cb_isFreeDragAfterOpen;
#pragma warning disable 0169
		static Delegate GetIsFreeDragAfterOpenHandler ()
		{
			if (cb_isFreeDragAfterOpen == null)
				cb_isFreeDragAfterOpen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFreeDragAfterOpen);
			return cb_isFreeDragAfterOpen;
		}

		/// <summary>
		/// Lets a managed override of IsFreeDragAfterOpen answer calls made from Java.
		/// </summary>
		static bool n_IsFreeDragAfterOpen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFreeDragAfterOpen;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the flag written by SetFreeDragAfterOpen. Both go straight to Java with no
		/// managed copy in between.
		/// </summary>
		public virtual unsafe bool IsFreeDragAfterOpen {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isFreeDragAfterOpen' and count(parameter)=0]"
			[Register ("isFreeDragAfterOpen", "()Z", "GetIsFreeDragAfterOpenHandler")]
			get {
				const string __id = "isFreeDragAfterOpen.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isFreeHorizontalDrag callback.
		/// </summary>
		static Delegate cb_isFreeHorizontalDrag;
#pragma warning disable 0169
		static Delegate GetIsFreeHorizontalDragHandler ()
		{
			if (cb_isFreeHorizontalDrag == null)
				cb_isFreeHorizontalDrag = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFreeHorizontalDrag);
			return cb_isFreeHorizontalDrag;
		}

		/// <summary>
		/// Maps the Java receiver to its peer and returns the virtual IsFreeHorizontalDrag value to
		/// Java.
		/// </summary>
		static bool n_IsFreeHorizontalDrag (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsFreeHorizontalDrag;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the flag written by SetFreeHorizontalDrag.
		/// </summary>
		public virtual unsafe bool IsFreeHorizontalDrag {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isFreeHorizontalDrag' and count(parameter)=0]"
			[Register ("isFreeHorizontalDrag", "()Z", "GetIsFreeHorizontalDragHandler")]
			get {
				const string __id = "isFreeHorizontalDrag.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isLeftOpen callback.
		/// </summary>
		static Delegate cb_isLeftOpen;
#pragma warning disable 0169
		static Delegate GetIsLeftOpenHandler ()
		{
			if (cb_isLeftOpen == null)
				cb_isLeftOpen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLeftOpen);
			return cb_isLeftOpen;
		}

		/// <summary>
		/// Lets a managed override of IsLeftOpen answer calls made from Java.
		/// </summary>
		static bool n_IsLeftOpen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLeftOpen;
		}
#pragma warning restore 0169

		/// <summary>
		/// Queried fresh from Java on each read. IsRightOpen is a separate Java call, so reading
		/// both gives two separate answers taken at slightly different moments.
		/// </summary>
		public virtual unsafe bool IsLeftOpen {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isLeftOpen' and count(parameter)=0]"
			[Register ("isLeftOpen", "()Z", "GetIsLeftOpenHandler")]
			get {
				const string __id = "isLeftOpen.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isMoving callback.
		/// </summary>
		static Delegate cb_isMoving;
#pragma warning disable 0169
		static Delegate GetIsMovingHandler ()
		{
			if (cb_isMoving == null)
				cb_isMoving = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsMoving);
			return cb_isMoving;
		}

		/// <summary>
		/// Forwards Java's isMoving call to the virtual property on the managed peer.
		/// </summary>
		static bool n_IsMoving (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsMoving;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only query of Java's isMoving. The managed side keeps no state for it.
		/// </summary>
		public virtual unsafe bool IsMoving {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isMoving' and count(parameter)=0]"
			[Register ("isMoving", "()Z", "GetIsMovingHandler")]
			get {
				const string __id = "isMoving.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isRightOpen callback.
		/// </summary>
		static Delegate cb_isRightOpen;
#pragma warning disable 0169
		static Delegate GetIsRightOpenHandler ()
		{
			if (cb_isRightOpen == null)
				cb_isRightOpen = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsRightOpen);
			return cb_isRightOpen;
		}

		/// <summary>
		/// Lets a managed override of IsRightOpen answer calls made from Java.
		/// </summary>
		static bool n_IsRightOpen (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsRightOpen;
		}
#pragma warning restore 0169

		/// <summary>
		/// Mirror of IsLeftOpen for the right side. It is a separate JNI call made on each read.
		/// </summary>
		public virtual unsafe bool IsRightOpen {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isRightOpen' and count(parameter)=0]"
			[Register ("isRightOpen", "()Z", "GetIsRightOpenHandler")]
			get {
				const string __id = "isRightOpen.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's isTogether callback.
		/// </summary>
		static Delegate cb_isTogether;
#pragma warning disable 0169
		static Delegate GetIsTogetherHandler ()
		{
			if (cb_isTogether == null)
				cb_isTogether = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTogether);
			return cb_isTogether;
		}

		/// <summary>
		/// Forwards Java's isTogether call to the virtual property, so an override can change the
		/// answer.
		/// </summary>
		static bool n_IsTogether (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsTogether;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the flag written by SetTogether.
		/// </summary>
		public virtual unsafe bool IsTogether {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='isTogether' and count(parameter)=0]"
			[Register ("isTogether", "()Z", "GetIsTogetherHandler")]
			get {
				const string __id = "isTogether.()Z";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		static Delegate cb_getLeftDragViewPadding;
#pragma warning disable 0169
		static Delegate GetGetLeftDragViewPaddingHandler ()
		{
			if (cb_getLeftDragViewPadding == null)
				cb_getLeftDragViewPadding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetLeftDragViewPadding);
			return cb_getLeftDragViewPadding;
		}

		/// <summary>
		/// Returns the virtual property's int to Java, so a managed override can report a different
		/// value.
		/// </summary>
		static int n_GetLeftDragViewPadding (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LeftDragViewPadding;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the value written by SetLeftDragViewPadding. It is an int straight from
		/// Java, with no unit conversion or range check here.
		/// </summary>
		public virtual unsafe int LeftDragViewPadding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='getLeftDragViewPadding' and count(parameter)=0]"
			[Register ("getLeftDragViewPadding", "()I", "GetGetLeftDragViewPaddingHandler")]
			get {
				const string __id = "getLeftDragViewPadding.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Delegate cache for Java's getRightDragViewPadding.
		/// </summary>
		static Delegate cb_getRightDragViewPadding;
#pragma warning disable 0169
		static Delegate GetGetRightDragViewPaddingHandler ()
		{
			if (cb_getRightDragViewPadding == null)
				cb_getRightDragViewPadding = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetRightDragViewPadding);
			return cb_getRightDragViewPadding;
		}

		/// <summary>
		/// Lets a managed override of RightDragViewPadding answer calls made from Java.
		/// </summary>
		static int n_GetRightDragViewPadding (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.RightDragViewPadding;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read side of the value written by SetRightDragViewPadding, returned from Java unchanged.
		/// </summary>
		public virtual unsafe int RightDragViewPadding {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='getRightDragViewPadding' and count(parameter)=0]"
			[Register ("getRightDragViewPadding", "()I", "GetGetRightDragViewPaddingHandler")]
			get {
				const string __id = "getRightDragViewPadding.()I";
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		/// <summary>
		/// Java has two close methods that differ only by signature, so each has its own cache:
		/// this one is for ()V and cb_close_Z is for (Z)V.
		/// </summary>
		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Close);
			return cb_close;
		}

		/// <summary>
		/// Calls the virtual parameterless Close, so an override of that overload answers. An
		/// override of Close(bool) is not involved here.
		/// </summary>
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			// ()V selects the parameterless Java close. This overload forwards straight to Java
			// and does not call the managed Close(bool).
			const string __id = "close.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the boolean overload of close. Its Action takes the extra bool after
		/// the environment and receiver pointers.
		/// </summary>
		static Delegate cb_close_Z;
#pragma warning disable 0169
		static Delegate GetClose_ZHandler ()
		{
			if (cb_close_Z == null)
				cb_close_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_Close_Z);
			return cb_close_Z;
		}

		/// <summary>
		/// The animated flag from Java is passed unchanged to the managed Close(bool).
		/// </summary>
		static void n_Close_Z (IntPtr jnienv, IntPtr native__this, bool animated)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Close (animated);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='close' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("close", "(Z)V", "GetClose_ZHandler")]
		public virtual unsafe void Close (bool animated)
		{
			// close.(Z)V picks the boolean overload, distinct from close.()V above.
			const string __id = "close.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// animated is the only argument.
				__args [0] = new JniArgumentValue (animated);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for enableTouchForViewGroup. Its Action takes a third IntPtr, the raw
		/// ViewGroup reference.
		/// </summary>
		static Delegate cb_enableTouchForViewGroup_Landroid_view_ViewGroup_;
#pragma warning disable 0169
		static Delegate GetEnableTouchForViewGroup_Landroid_view_ViewGroup_Handler ()
		{
			if (cb_enableTouchForViewGroup_Landroid_view_ViewGroup_ == null)
				cb_enableTouchForViewGroup_Landroid_view_ViewGroup_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EnableTouchForViewGroup_Landroid_view_ViewGroup_);
			return cb_enableTouchForViewGroup_Landroid_view_ViewGroup_;
		}

		/// <summary>
		/// As well as the receiver, the ViewGroup argument is mapped from native_viewGroup to its
		/// managed peer, and a wrapper is created if none exists. A Java null becomes null, and
		/// DoNotTransfer leaves the reference owned by the Java caller.
		/// </summary>
		static void n_EnableTouchForViewGroup_Landroid_view_ViewGroup_ (IntPtr jnienv, IntPtr native__this, IntPtr native_viewGroup)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.ViewGroup viewGroup = global::Java.Lang.Object.GetObject<global::Android.Views.ViewGroup> (native_viewGroup, JniHandleOwnership.DoNotTransfer);
			__this.EnableTouchForViewGroup (viewGroup);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='enableTouchForViewGroup' and count(parameter)=1 and parameter[1][@type='android.view.ViewGroup']]"
		[Register ("enableTouchForViewGroup", "(Landroid/view/ViewGroup;)V", "GetEnableTouchForViewGroup_Landroid_view_ViewGroup_Handler")]
		public virtual unsafe void EnableTouchForViewGroup (global::Android.Views.ViewGroup viewGroup)
		{
			const string __id = "enableTouchForViewGroup.(Landroid/view/ViewGroup;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null viewGroup is sent as IntPtr.Zero, which Java sees as null. Nothing here
				// rejects it.
				__args [0] = new JniArgumentValue (viewGroup == null ? IntPtr.Zero : ((global::Java.Lang.Object) viewGroup).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the raw handle went into __args, so this keeps the ViewGroup wrapper and
				// its reference alive until Java has returned.
				GC.KeepAlive (viewGroup);
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless openLeft. openLeft(boolean) has its own cache in
		/// cb_openLeft_Z.
		/// </summary>
		static Delegate cb_openLeft;
#pragma warning disable 0169
		static Delegate GetOpenLeftHandler ()
		{
			if (cb_openLeft == null)
				cb_openLeft = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OpenLeft);
			return cb_openLeft;
		}

		/// <summary>
		/// Calls the virtual parameterless OpenLeft on the peer, so an override of that overload
		/// handles Java's call.
		/// </summary>
		static void n_OpenLeft (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenLeft ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openLeft' and count(parameter)=0]"
		[Register ("openLeft", "()V", "GetOpenLeftHandler")]
		public virtual unsafe void OpenLeft ()
		{
			// openLeft.()V selects the parameterless overload. It forwards to Java directly rather
			// than through OpenLeft(bool).
			const string __id = "openLeft.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for openLeft(boolean).
		/// </summary>
		static Delegate cb_openLeft_Z;
#pragma warning disable 0169
		static Delegate GetOpenLeft_ZHandler ()
		{
			if (cb_openLeft_Z == null)
				cb_openLeft_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OpenLeft_Z);
			return cb_openLeft_Z;
		}

		/// <summary>
		/// Forwards Java's animated flag unchanged to the virtual OpenLeft(bool).
		/// </summary>
		static void n_OpenLeft_Z (IntPtr jnienv, IntPtr native__this, bool animated)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenLeft (animated);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openLeft' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("openLeft", "(Z)V", "GetOpenLeft_ZHandler")]
		public virtual unsafe void OpenLeft (bool animated)
		{
			// The Z in the signature selects the boolean overload of openLeft.
			const string __id = "openLeft.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (animated);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless openLeftCompletely, kept apart from the OpenLeft
		/// caches because it is a different Java method.
		/// </summary>
		static Delegate cb_openLeftCompletely;
#pragma warning disable 0169
		static Delegate GetOpenLeftCompletelyHandler ()
		{
			if (cb_openLeftCompletely == null)
				cb_openLeftCompletely = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OpenLeftCompletely);
			return cb_openLeftCompletely;
		}

		/// <summary>
		/// Lets a managed override of OpenLeftCompletely() handle Java's call.
		/// </summary>
		static void n_OpenLeftCompletely (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenLeftCompletely ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openLeftCompletely' and count(parameter)=0]"
		[Register ("openLeftCompletely", "()V", "GetOpenLeftCompletelyHandler")]
		public virtual unsafe void OpenLeftCompletely ()
		{
			// Forwards to Java's openLeftCompletely with no arguments.
			const string __id = "openLeftCompletely.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for openLeftCompletely(boolean).
		/// </summary>
		static Delegate cb_openLeftCompletely_Z;
#pragma warning disable 0169
		static Delegate GetOpenLeftCompletely_ZHandler ()
		{
			if (cb_openLeftCompletely_Z == null)
				cb_openLeftCompletely_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OpenLeftCompletely_Z);
			return cb_openLeftCompletely_Z;
		}

		/// <summary>
		/// Passes Java's animated flag to the virtual OpenLeftCompletely(bool).
		/// </summary>
		static void n_OpenLeftCompletely_Z (IntPtr jnienv, IntPtr native__this, bool animated)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenLeftCompletely (animated);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openLeftCompletely' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("openLeftCompletely", "(Z)V", "GetOpenLeftCompletely_ZHandler")]
		public virtual unsafe void OpenLeftCompletely (bool animated)
		{
			// The boolean overload, selected by the (Z)V signature.
			const string __id = "openLeftCompletely.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (animated);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless openRight, the right-side counterpart of
		/// cb_openLeft.
		/// </summary>
		static Delegate cb_openRight;
#pragma warning disable 0169
		static Delegate GetOpenRightHandler ()
		{
			if (cb_openRight == null)
				cb_openRight = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OpenRight);
			return cb_openRight;
		}

		/// <summary>
		/// Lets a managed override of OpenRight() handle Java's call.
		/// </summary>
		static void n_OpenRight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenRight ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openRight' and count(parameter)=0]"
		[Register ("openRight", "()V", "GetOpenRightHandler")]
		public virtual unsafe void OpenRight ()
		{
			// Forwards to Java's parameterless openRight. It does not call OpenRight(bool).
			const string __id = "openRight.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for openRight(boolean).
		/// </summary>
		static Delegate cb_openRight_Z;
#pragma warning disable 0169
		static Delegate GetOpenRight_ZHandler ()
		{
			if (cb_openRight_Z == null)
				cb_openRight_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OpenRight_Z);
			return cb_openRight_Z;
		}

		/// <summary>
		/// Passes Java's animated flag unchanged to the virtual OpenRight(bool).
		/// </summary>
		static void n_OpenRight_Z (IntPtr jnienv, IntPtr native__this, bool animated)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenRight (animated);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openRight' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("openRight", "(Z)V", "GetOpenRight_ZHandler")]
		public virtual unsafe void OpenRight (bool animated)
		{
			// The (Z)V signature picks the boolean overload of openRight.
			const string __id = "openRight.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (animated);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for the parameterless openRightCompletely.
		/// </summary>
		static Delegate cb_openRightCompletely;
#pragma warning disable 0169
		static Delegate GetOpenRightCompletelyHandler ()
		{
			if (cb_openRightCompletely == null)
				cb_openRightCompletely = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OpenRightCompletely);
			return cb_openRightCompletely;
		}

		/// <summary>
		/// Lets a managed override of OpenRightCompletely() handle Java's call.
		/// </summary>
		static void n_OpenRightCompletely (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenRightCompletely ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openRightCompletely' and count(parameter)=0]"
		[Register ("openRightCompletely", "()V", "GetOpenRightCompletelyHandler")]
		public virtual unsafe void OpenRightCompletely ()
		{
			// Forwards to Java's openRightCompletely with no arguments.
			const string __id = "openRightCompletely.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for openRightCompletely(boolean).
		/// </summary>
		static Delegate cb_openRightCompletely_Z;
#pragma warning disable 0169
		static Delegate GetOpenRightCompletely_ZHandler ()
		{
			if (cb_openRightCompletely_Z == null)
				cb_openRightCompletely_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_OpenRightCompletely_Z);
			return cb_openRightCompletely_Z;
		}

		/// <summary>
		/// Passes Java's animated flag to the virtual OpenRightCompletely(bool).
		/// </summary>
		static void n_OpenRightCompletely_Z (IntPtr jnienv, IntPtr native__this, bool animated)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OpenRightCompletely (animated);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='openRightCompletely' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("openRightCompletely", "(Z)V", "GetOpenRightCompletely_ZHandler")]
		public virtual unsafe void OpenRightCompletely (bool animated)
		{
			// The boolean overload of openRightCompletely, selected by its signature.
			const string __id = "openRightCompletely.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (animated);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// The Java method returns an object, so the delegate is a Func whose last IntPtr is the
		/// reference handed back to Java.
		/// </summary>
		static Delegate cb_setContinuousSwipe_Z;
#pragma warning disable 0169
		static Delegate GetSetContinuousSwipe_ZHandler ()
		{
			if (cb_setContinuousSwipe_Z == null)
				cb_setContinuousSwipe_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetContinuousSwipe_Z);
			return cb_setContinuousSwipe_Z;
		}

		/// <summary>
		/// The SwipeLayout returned by the managed method becomes a new local JNI reference for
		/// Java through ToLocalJniHandle. A null result becomes IntPtr.Zero, which Java reads as
		/// null.
		/// </summary>
		static IntPtr n_SetContinuousSwipe_Z (IntPtr jnienv, IntPtr native__this, bool continuousSwipe)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetContinuousSwipe (continuousSwipe));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setContinuousSwipe' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setContinuousSwipe", "(Z)Lcom/lordaza/layout/SwipeLayout;", "GetSetContinuousSwipe_ZHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetContinuousSwipe (bool continuousSwipe)
		{
			// The signature ends in Lcom/lordaza/layout/SwipeLayout;, meaning the Java method
			// returns an object. That is why InvokeVirtualObjectMethod is used below.
			const string __id = "setContinuousSwipe.(Z)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (continuousSwipe);
				// __rm holds a local reference to the returned object, or a null reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef hands that local reference to GetObject, which returns the
				// existing managed peer for the Java object or creates a wrapper, and gives null
				// for a Java null. A non-null result lets calls chain, as in
				// SetContinuousSwipe(true).SetTogether(false).
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setCurrentDirection. Its Func takes the int argument and returns the
		/// result reference.
		/// </summary>
		static Delegate cb_setCurrentDirection_I;
#pragma warning disable 0169
		static Delegate GetSetCurrentDirection_IHandler ()
		{
			if (cb_setCurrentDirection_I == null)
				cb_setCurrentDirection_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetCurrentDirection_I);
			return cb_setCurrentDirection_I;
		}

		/// <summary>
		/// Java's int reaches the virtual SetCurrentDirection unchanged, and the managed result
		/// goes back as a local reference.
		/// </summary>
		static IntPtr n_SetCurrentDirection_I (IntPtr jnienv, IntPtr native__this, int currentDirection)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetCurrentDirection (currentDirection));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setCurrentDirection' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setCurrentDirection", "(I)Lcom/lordaza/layout/SwipeLayout;", "GetSetCurrentDirection_IHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetCurrentDirection (int currentDirection)
		{
			// The direction is passed as a plain int. Nothing here checks it against Horizontal or
			// any range before it reaches Java.
			const string __id = "setCurrentDirection.(I)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (currentDirection);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setFreeDragAfterOpen.
		/// </summary>
		static Delegate cb_setFreeDragAfterOpen_Z;
#pragma warning disable 0169
		static Delegate GetSetFreeDragAfterOpen_ZHandler ()
		{
			if (cb_setFreeDragAfterOpen_Z == null)
				cb_setFreeDragAfterOpen_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFreeDragAfterOpen_Z);
			return cb_setFreeDragAfterOpen_Z;
		}

		/// <summary>
		/// Forwards Java's boolean to the virtual setter and converts the returned layout into a
		/// local reference, or IntPtr.Zero for null.
		/// </summary>
		static IntPtr n_SetFreeDragAfterOpen_Z (IntPtr jnienv, IntPtr native__this, bool freeDragAfterOpen)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetFreeDragAfterOpen (freeDragAfterOpen));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setFreeDragAfterOpen' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setFreeDragAfterOpen", "(Z)Lcom/lordaza/layout/SwipeLayout;", "GetSetFreeDragAfterOpen_ZHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetFreeDragAfterOpen (bool freeDragAfterOpen)
		{
			// Writes the flag read back by IsFreeDragAfterOpen. The result is mapped the same way
			// as in SetContinuousSwipe.
			const string __id = "setFreeDragAfterOpen.(Z)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (freeDragAfterOpen);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setFreeHorizontalDrag.
		/// </summary>
		static Delegate cb_setFreeHorizontalDrag_Z;
#pragma warning disable 0169
		static Delegate GetSetFreeHorizontalDrag_ZHandler ()
		{
			if (cb_setFreeHorizontalDrag_Z == null)
				cb_setFreeHorizontalDrag_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetFreeHorizontalDrag_Z);
			return cb_setFreeHorizontalDrag_Z;
		}

		/// <summary>
		/// Forwards Java's boolean to the virtual setter and returns its result to Java as a local
		/// reference.
		/// </summary>
		static IntPtr n_SetFreeHorizontalDrag_Z (IntPtr jnienv, IntPtr native__this, bool freeHorizontalDrag)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetFreeHorizontalDrag (freeHorizontalDrag));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setFreeHorizontalDrag' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setFreeHorizontalDrag", "(Z)Lcom/lordaza/layout/SwipeLayout;", "GetSetFreeHorizontalDrag_ZHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetFreeHorizontalDrag (bool freeHorizontalDrag)
		{
			// Writes the flag read back by IsFreeHorizontalDrag.
			const string __id = "setFreeHorizontalDrag.(Z)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (freeHorizontalDrag);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setLeftDragViewPadding, whose argument is an int.
		/// </summary>
		static Delegate cb_setLeftDragViewPadding_I;
#pragma warning disable 0169
		static Delegate GetSetLeftDragViewPadding_IHandler ()
		{
			if (cb_setLeftDragViewPadding_I == null)
				cb_setLeftDragViewPadding_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetLeftDragViewPadding_I);
			return cb_setLeftDragViewPadding_I;
		}

		/// <summary>
		/// Java's int arrives as minLeftDragViewPadding and goes unchanged to the virtual setter.
		/// </summary>
		static IntPtr n_SetLeftDragViewPadding_I (IntPtr jnienv, IntPtr native__this, int minLeftDragViewPadding)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetLeftDragViewPadding (minLeftDragViewPadding));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setLeftDragViewPadding' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setLeftDragViewPadding", "(I)Lcom/lordaza/layout/SwipeLayout;", "GetSetLeftDragViewPadding_IHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetLeftDragViewPadding (int minLeftDragViewPadding)
		{
			// The int is forwarded as given, with no check here. LeftDragViewPadding reads back
			// whatever Java then reports.
			const string __id = "setLeftDragViewPadding.(I)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (minLeftDragViewPadding);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setOnActionsListener. Its Func takes the listener's raw reference and
		/// returns the layout's.
		/// </summary>
		static Delegate cb_setOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_;
#pragma warning disable 0169
		static Delegate GetSetOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_Handler ()
		{
			if (cb_setOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_ == null)
				cb_setOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_);
			return cb_setOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_;
		}

		/// <summary>
		/// Both the receiver and the listener are mapped to managed objects. A Java-only listener
		/// is wrapped through ISwipeActionsListenerInvoker, as named in the interface's Register
		/// attribute, and a null listener stays null.
		/// </summary>
		static IntPtr n_SetOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_actionsListener)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener actionsListener = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener> (native_actionsListener, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetOnActionsListener (actionsListener));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setOnActionsListener' and count(parameter)=1 and parameter[1][@type='com.lordaza.layout.SwipeLayout.SwipeActionsListener']]"
		[Register ("setOnActionsListener", "(Lcom/lordaza/layout/SwipeLayout$SwipeActionsListener;)Lcom/lordaza/layout/SwipeLayout;", "GetSetOnActionsListener_Lcom_lordaza_layout_SwipeLayout_SwipeActionsListener_Handler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetOnActionsListener (global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener actionsListener)
		{
			// The signature names the nested Java interface with a $ separator, as JNI does for
			// inner types.
			const string __id = "setOnActionsListener.(Lcom/lordaza/layout/SwipeLayout$SwipeActionsListener;)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The cast means any ISwipeActionsListener implementation that does not derive
				// from Java.Lang.Object throws InvalidCastException here. A null listener is sent
				// as IntPtr.Zero.
				__args [0] = new JniArgumentValue (actionsListener == null ? IntPtr.Zero : ((global::Java.Lang.Object) actionsListener).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the listener wrapper reachable until Java has returned, because only its
				// raw handle was passed.
				GC.KeepAlive (actionsListener);
			}
		}

		/// <summary>
		/// Delegate cache for setRightDragViewPadding.
		/// </summary>
		static Delegate cb_setRightDragViewPadding_I;
#pragma warning disable 0169
		static Delegate GetSetRightDragViewPadding_IHandler ()
		{
			if (cb_setRightDragViewPadding_I == null)
				cb_setRightDragViewPadding_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetRightDragViewPadding_I);
			return cb_setRightDragViewPadding_I;
		}

		/// <summary>
		/// Java's int arrives as minRightDragViewPadding and goes unchanged to the virtual setter,
		/// whose result goes back as a local reference.
		/// </summary>
		static IntPtr n_SetRightDragViewPadding_I (IntPtr jnienv, IntPtr native__this, int minRightDragViewPadding)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetRightDragViewPadding (minRightDragViewPadding));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setRightDragViewPadding' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setRightDragViewPadding", "(I)Lcom/lordaza/layout/SwipeLayout;", "GetSetRightDragViewPadding_IHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetRightDragViewPadding (int minRightDragViewPadding)
		{
			// Right-side counterpart of SetLeftDragViewPadding. The int is forwarded without
			// checks.
			const string __id = "setRightDragViewPadding.(I)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (minRightDragViewPadding);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Delegate cache for setTogether.
		/// </summary>
		static Delegate cb_setTogether_Z;
#pragma warning disable 0169
		static Delegate GetSetTogether_ZHandler ()
		{
			if (cb_setTogether_Z == null)
				cb_setTogether_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool, IntPtr>) n_SetTogether_Z);
			return cb_setTogether_Z;
		}

		/// <summary>
		/// Forwards Java's boolean to the virtual SetTogether and returns its result as a local
		/// reference.
		/// </summary>
		static IntPtr n_SetTogether_Z (IntPtr jnienv, IntPtr native__this, bool together)
		{
			global::Com.Lordaza.Layout.SwipeLayout __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetTogether (together));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout']/method[@name='setTogether' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setTogether", "(Z)Lcom/lordaza/layout/SwipeLayout;", "GetSetTogether_ZHandler")]
		public virtual unsafe global::Com.Lordaza.Layout.SwipeLayout SetTogether (bool together)
		{
			// Writes the flag read back by IsTogether. The result is mapped the same way as in the
			// other chaining setters.
			const string __id = "setTogether.(Z)Lcom/lordaza/layout/SwipeLayout;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (together);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The single table that every call in SwipeLayout resolves through. It is a static
		/// readonly initializer, so it is set before any static field of the class is first read.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lordaza/layout/SwipeLayout", typeof (SwipeLayout));

		/// <summary>
		/// Wraps a Java object that implements SwipeActionsListener but has no managed peer, so
		/// managed code can call OnClose and OnOpen on it. Its n_ methods also serve as the
		/// Java-to-managed entry points for managed classes that implement the interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/lordaza/layout/SwipeLayout$SwipeActionsListener", DoNotGenerateAcw=true)]
		internal class ISwipeActionsListenerInvoker : global::Java.Lang.Object, ISwipeActionsListener {

			/// <summary>
			/// Per-instance global reference to the wrapped object's actual Java class, not the
			/// interface class. It is separate from the enclosing class's static class_ref.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Maps a raw handle to the interface, reusing an existing peer when there is one. The
			/// transfer value controls who owns the handle afterwards.
			/// </summary>
			public static ISwipeActionsListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<ISwipeActionsListener> (handle, transfer);
			}

			/// <summary>
			/// Static because it runs inside the base constructor call, before the instance exists.
			/// It rejects a handle whose object is not an instance of the interface's Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				// The message names the object's real Java class and the expected interface, so a
				// wrong handle can be traced.
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.lordaza.layout.SwipeLayout.SwipeActionsListener"));
				// The handle is returned unchanged so it can be passed straight on to the base
				// constructor.
				return handle;
			}

			/// <summary>
			/// Releases the global class reference taken in the constructor, then lets the base
			/// release the object's handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The zero check and the reset below make a second Dispose skip the delete, so the
				// same global reference is never deleted twice.
				if (this.class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The handle is validated before the base constructor stores it, so an invoker is
			/// never bound to a non-listener object.
			/// </summary>
			public ISwipeActionsListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference to the concrete class of the wrapped
				// object.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// Promoted to a global reference, so it stays valid after the current JNI frame
				// ends and can be reused by later OnClose and OnOpen calls.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// Once the global copy exists, the local reference is released so it does not use
				// up the local reference table.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Separate table for the interface type. It supplies java_class_ref for Validate and
			/// the values returned by JniPeerMembers and ThresholdType.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lordaza/layout/SwipeLayout$SwipeActionsListener", typeof (ISwipeActionsListenerInvoker));

			/// <summary>
			/// The interface's class handle, used by Validate in the type check. Method lookups
			/// instead use the per-instance class_ref.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike SwipeLayout, this returns the instance's own class reference, which is zero
			/// again after Dispose.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Delegate cache for the interface's onClose. The Register attribute on
			/// ISwipeActionsListener.OnClose points the runtime at GetOnCloseHandler on this
			/// invoker type.
			/// </summary>
			static Delegate cb_onClose;
#pragma warning disable 0169
			static Delegate GetOnCloseHandler ()
			{
				if (cb_onClose == null)
					cb_onClose = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnClose);
				return cb_onClose;
			}

			/// <summary>
			/// Runs when Java calls onClose on an object that is a managed implementation.
			/// GetObject finds that implementation, and its OnClose runs.
			/// </summary>
			static void n_OnClose (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnClose ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for onClose. It is IntPtr.Zero until the first call and is looked up
			/// on class_ref, so each invoker instance fetches it once.
			/// </summary>
			IntPtr id_onClose;
			public unsafe void OnClose ()
			{
				if (id_onClose == IntPtr.Zero)
					id_onClose = JNIEnv.GetMethodID (class_ref, "onClose", "()V");
				// Calls onClose on the wrapped Java object. JNI's CallVoidMethod dispatches
				// virtually, so the Java implementation runs.
				JNIEnv.CallVoidMethod  (Handle, id_onClose);
			}

			/// <summary>
			/// Delegate cache for onOpen. Its Action takes the int and boolean arguments after the
			/// environment and receiver pointers.
			/// </summary>
			static Delegate cb_onOpen_IZ;
#pragma warning disable 0169
			static Delegate GetOnOpen_IZHandler ()
			{
				if (cb_onOpen_IZ == null)
					cb_onOpen_IZ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, bool>) n_OnOpen_IZ);
				return cb_onOpen_IZ;
			}

			/// <summary>
			/// Passes Java's int and boolean unchanged to the managed implementation's OnOpen.
			/// </summary>
			static void n_OnOpen_IZ (IntPtr jnienv, IntPtr native__this, int p0, bool p1)
			{
				global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener __this = global::Java.Lang.Object.GetObject<global::Com.Lordaza.Layout.SwipeLayout.ISwipeActionsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnOpen (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cache for onOpen(int, boolean), filled on first use.
			/// </summary>
			IntPtr id_onOpen_IZ;
			public unsafe void OnOpen (int p0, bool p1)
			{
				// The (IZ)V signature must list the int before the boolean, matching the order of
				// p0 and p1 below.
				if (id_onOpen_IZ == IntPtr.Zero)
					id_onOpen_IZ = JNIEnv.GetMethodID (class_ref, "onOpen", "(IZ)V");
				// JValue is the argument form that the JNIEnv call below accepts. There are two
				// slots, one per parameter.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// The arguments reach Java in slot order, p0 then p1.
				JNIEnv.CallVoidMethod  (Handle, id_onOpen_IZ, __args);
			}

		}

		/// <summary>
		/// Carries the two onOpen arguments, unchanged, to subscribers of OnOpenHandler.
		/// </summary>
		public class OpenEventArgs : global::System.EventArgs {
			/// <summary>
			/// Stores both values once. The class exposes no setters, so they stay fixed after
			/// construction.
			/// </summary>
			public OpenEventArgs (int p0, bool p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}

			/// <summary>
			/// The int that Java passed as the first onOpen argument.
			/// </summary>
			int p0;
			public int P0 {
				get { return p0; }
			}

			/// <summary>
			/// The boolean that Java passed as the second onOpen argument.
			/// </summary>
			bool p1;
			public bool P1 {
				get { return p1; }
			}
		}

		/// <summary>
		/// Managed class bound to the Java class named in Register. Its instances are Java objects
		/// that implement SwipeActionsListener, and their callbacks arrive in OnClose and OnOpen
		/// below to be forwarded to the handler fields.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/lordaza/layout/SwipeLayout_SwipeActionsListenerImplementor")]
		internal sealed class ISwipeActionsListenerImplementor : global::Java.Lang.Object, ISwipeActionsListener
		{
			/// <summary>
			/// The object passed as sender to every handler. It is set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// The base-constructor argument creates the Java object with its no-argument
			/// constructor "()V" before this body runs. TransferLocalRef lets the wrapper take over
			/// the local reference.
			/// </summary>
			public ISwipeActionsListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/lordaza/layout/SwipeLayout_SwipeActionsListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				// Finishes the Java construction with the same signature, once Handle is set.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				// The sender is stored after the Java object exists. A callback arriving before
				// this line would pass a null sender.
				this.sender = sender;
			}

			/// <summary>
			/// Called from Java through the listener interface. It does nothing when no handler is
			/// set.
			/// </summary>
			public void OnClose ()
			{
				// Copying the field into a local first means the null test and the call use the
				// same delegate, even if the field is changed between them.
				var __h = OnCloseHandler;
				if (__h != null)
					__h (sender, new global::System.EventArgs ());
			}

			/// <summary>
			/// A public field rather than an event, so callers assign or combine handlers on it
			/// directly.
			/// </summary>
			public global::System.EventHandler OnCloseHandler;

			/// <summary>
			/// Wraps Java's two onOpen arguments in an OpenEventArgs for each call and does nothing
			/// when no handler is set.
			/// </summary>
			public void OnOpen (int p0, bool p1)
			{
				// The same local copy is used for the test and the call, as in OnClose.
				var __h = OnOpenHandler;
				if (__h != null)
					__h (sender, new global::Com.Lordaza.Layout.SwipeLayout.OpenEventArgs (p0, p1));
			}

			/// <summary>
			/// Receives OpenEventArgs whose P0 and P1 are the raw onOpen arguments.
			/// </summary>
			public global::System.EventHandler<global::Com.Lordaza.Layout.SwipeLayout.OpenEventArgs> OnOpenHandler;
			/// <summary>
			/// Reports whether the implementor has nothing to forward. A null value throws
			/// NullReferenceException, because its fields are read directly.
			/// </summary>
			internal static bool __IsEmpty (ISwipeActionsListenerImplementor value)
			{
				// True only when both handler fields are null. Setting just one of them makes this
				// false.
				return value.OnCloseHandler == null && value.OnOpenHandler == null;
			}
		}
		/// <summary>
		/// The third Register argument names the invoker used to wrap Java objects that implement
		/// this interface without a managed peer. The connector strings below name the assembly
		/// LordaZa.SwipeLayout; they must match the built assembly's name, or handler lookup fails
		/// when a managed class implements the interface.
		/// </summary>
		[global::Android.Runtime.Register ("com/lordaza/layout/SwipeLayout$SwipeActionsListener", "", "Com.Lordaza.Layout.SwipeLayout/ISwipeActionsListenerInvoker")]
		public interface ISwipeActionsListener : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout.SwipeActionsListener']/method[@name='onClose' and count(parameter)=0]"
			[Register ("onClose", "()V", "GetOnCloseHandler:Com.Lordaza.Layout.SwipeLayout/ISwipeActionsListenerInvoker, LordaZa.SwipeLayout")]
			void OnClose ();

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lordaza.layout']/class[@name='SwipeLayout.SwipeActionsListener']/method[@name='onOpen' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='boolean']]"
			[Register ("onOpen", "(IZ)V", "GetOnOpen_IZHandler:Com.Lordaza.Layout.SwipeLayout/ISwipeActionsListenerInvoker, LordaZa.SwipeLayout")]
			void OnOpen (int p0, bool p1);

		}
	}
}
