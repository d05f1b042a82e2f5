/*
 * Exposes a generic Java interface to C# through two void methods, both named a in Java. The JNI
 * signature in each Register attribute is what ties each C# overload to its Java method.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/M7", "", "Com.Yandex.Metrica.Impl.OB.IM7Invoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"Crash",
	})]
	public interface IM7 : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IM7Invoker, Appmetrica")]
		void A ();

		// The Java type parameter Crash is erased in C#, so this overload accepts any
		// Java.Lang.Object or null.
		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;)V", "GetA_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IM7Invoker, Appmetrica")]
		void A (global::Java.Lang.Object? p0);
	}
}
