/*
 * Binds a Java interface with a single method, a, that takes no arguments and returns nothing (JNI
 * ()V).
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Mg", "", "Com.Yandex.Metrica.Impl.OB.IMgInvoker")]
	public interface IMg : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IMgInvoker, Appmetrica")]
		void A ();
	}
}
