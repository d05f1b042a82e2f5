/*
 * Wraps a Java BeanDefinition object so managed code can read and change it, with no constructor
 * that creates a new one. Every property and method goes through the static _members table, naming
 * a Java method by a "name.signature" string and invoking it nonvirtually on this object's handle.
 * Getters take the local reference JNI returns and hand it to GetObject with TransferLocalRef, so
 * the wrapper takes over that reference. Setters pass the value's handle, or IntPtr.Zero for null,
 * in a one-slot argument block, and keep the managed value reachable until the Java call has
 * returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Koin.Core.Definition {
	// Metadata.xml XPath class reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']"
	[Register ("org/koin/core/definition/BeanDefinition", DoNotGenerateAcw = true)]
	[global::Java.Interop.JavaTypeParameters (new global::System.String [] {"T"})]
	public sealed class BeanDefinition : global::Java.Lang.Object {

		// Only reached with a reference that already exists on the Java side; transfer decides
		// whether this wrapper takes over ownership of javaReference or leaves it with the caller.
		internal BeanDefinition (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}


		public unsafe global::Org.Koin.Core.Definition.Callbacks Callbacks {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='getCallbacks' and count(parameter)=0]"
			[Register ("getCallbacks", "()Lorg/koin/core/definition/Callbacks;", "")]
			get {
				// The key "getCallbacks.()Lorg/koin/core/definition/Callbacks;" must match the
				// Java method's name and JNI signature exactly, or the method lookup fails at
				// runtime; the nonvirtual call runs BeanDefinition's own implementation.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Definition.Callbacks> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getCallbacks.()Lorg/koin/core/definition/Callbacks;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setCallbacks", "(Lorg/koin/core/definition/Callbacks;)V", "")]
			set {
				try {
					// stackalloc gives one JNI argument slot on the stack, so no heap block has to
					// be freed, and it lasts only until the setter returns.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// The explicit cast to Java.Lang.Object is how the Java handle is read; an
					// object that is not a Java.Lang.Object fails the cast with
					// InvalidCastException before any Java call is made.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setCallbacks.(Lorg/koin/core/definition/Callbacks;)V", this, __args);
				} finally {
					// Without KeepAlive, value could become unreachable after its handle is copied
					// into __args, letting the runtime release the Java reference while the call
					// is still using it.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe global::Org.Koin.Core.Definition.Kind Kind {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='getKind' and count(parameter)=0]"
			[Register ("getKind", "()Lorg/koin/core/definition/Kind;", "")]
			get {
				// Kind has no registered setter, so it can only be read from managed code.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Definition.Kind> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getKind.()Lorg/koin/core/definition/Kind;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe global::Org.Koin.Core.Qualifier.IQualifier Qualifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='getQualifier' and count(parameter)=0]"
			[Register ("getQualifier", "()Lorg/koin/core/qualifier/Qualifier;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Qualifier.IQualifier> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getQualifier.()Lorg/koin/core/qualifier/Qualifier;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setQualifier", "(Lorg/koin/core/qualifier/Qualifier;)V", "")]
			set {
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Same handling as the Callbacks setter: an IQualifier implementation must
					// also derive from Java.Lang.Object for this cast to succeed.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setQualifier.(Lorg/koin/core/qualifier/Qualifier;)V", this, __args);
				} finally {
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe global::Org.Koin.Core.Qualifier.IQualifier ScopeQualifier {
			// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='getScopeQualifier' and count(parameter)=0]"
			[Register ("getScopeQualifier", "()Lorg/koin/core/qualifier/Qualifier;", "")]
			get {
				// Read-only like Kind; it reads a different Java getter from Qualifier and may
				// return a different object.
				return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Qualifier.IQualifier> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("getScopeQualifier.()Lorg/koin/core/qualifier/Qualifier;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='component1' and count(parameter)=0]"
		[Register ("component1", "()Lorg/koin/core/qualifier/Qualifier;", "")]
		public unsafe global::Org.Koin.Core.Qualifier.IQualifier Component1 ()
		{
			// The Java component1 method returns a Qualifier, which is wrapped here as IQualifier;
			// which value it is, is decided on the Java side.
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Qualifier.IQualifier> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component1.()Lorg/koin/core/qualifier/Qualifier;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='component3' and count(parameter)=0]"
		[Register ("component3", "()Lorg/koin/core/qualifier/Qualifier;", "")]
		public unsafe global::Org.Koin.Core.Qualifier.IQualifier Component3 ()
		{
			// Same pattern as Component1, but calls the Java component3 method.
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Qualifier.IQualifier> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component3.()Lorg/koin/core/qualifier/Qualifier;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.koin.core.definition']/class[@name='BeanDefinition']/method[@name='component5' and count(parameter)=0]"
		[Register ("component5", "()Lorg/koin/core/definition/Kind;", "")]
		public unsafe global::Org.Koin.Core.Definition.Kind Component5 ()
		{
			// Returns a Kind rather than a qualifier, from the Java component5 method.
			return global::Java.Lang.Object.GetObject<global::Org.Koin.Core.Definition.Kind> (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("component5.()Lorg/koin/core/definition/Kind;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}
		// Created once per type with the Java class name; it resolves and caches the JNI class and
		// the method IDs behind every key string used in this class.
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/koin/core/definition/BeanDefinition", typeof (BeanDefinition));
		internal static new IntPtr class_ref {
			get {
				// Raw JNI handle of the Java class; `new` hides the base class's member of the
				// same name.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points the base Java.Lang.Object machinery at this type's table instead of the table
			// for java.lang.Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Gives the base class this binding's own Java class handle.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type? ThresholdType {
			// Gives the base class the managed type that matches that Java class.
			get { return _members.ManagedPeerType; }
		}
	}
}
