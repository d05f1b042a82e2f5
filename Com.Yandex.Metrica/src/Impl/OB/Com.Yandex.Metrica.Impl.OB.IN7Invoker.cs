/*
 * Binds a Java interface generic over T with two single-argument void methods, a and b. Because T
 * is erased, both take a Java.Lang.Object and are declared to accept null.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/N7", "", "Com.Yandex.Metrica.Impl.OB.IN7Invoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T",
	})]
	public interface IN7 : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;)V", "GetA_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IN7Invoker, Appmetrica")]
		void A (global::Java.Lang.Object? p0);

		[global::Android.Runtime.Register ("b", "(Ljava/lang/Object;)V", "GetB_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IN7Invoker, Appmetrica")]
		void B (global::Java.Lang.Object? p0);
	}
}
