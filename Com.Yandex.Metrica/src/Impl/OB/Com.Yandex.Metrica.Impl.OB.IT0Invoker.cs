/*
 * Declares a Java interface with a single method, a, that takes no arguments and returns nothing.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/T0", "", "Com.Yandex.Metrica.Impl.OB.IT0Invoker")]
	public interface IT0 : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IT0Invoker, Appmetrica")]
		void A ();
	}
}
