/*
 * Declares a Java interface with one method, a, that takes no arguments and returns nothing.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/O6", "", "Com.Yandex.Metrica.Impl.OB.IO6Invoker")]
	public interface IO6 : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IO6Invoker, Appmetrica")]
		void A ();
	}
}
