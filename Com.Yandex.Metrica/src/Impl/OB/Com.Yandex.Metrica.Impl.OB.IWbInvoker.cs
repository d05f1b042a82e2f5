/*
 * Binds a Java interface with one no-argument method, a, whose Java boolean result maps to a C#
 * bool.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Wb", "", "Com.Yandex.Metrica.Impl.OB.IWbInvoker")]
	public interface IWb : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()Z", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IWbInvoker, Appmetrica")]
		bool A ();
	}
}
