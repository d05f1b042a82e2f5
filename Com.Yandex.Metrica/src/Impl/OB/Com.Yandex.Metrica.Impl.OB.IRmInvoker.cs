/*
 * Binds a Java interface with three no-argument methods, a, b and c. Each returns a Java long (JNI
 * J), which maps to a 64-bit C# long.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Rm", "", "Com.Yandex.Metrica.Impl.OB.IRmInvoker")]
	public interface IRm : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()J", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IRmInvoker, Appmetrica")]
		long A ();

		[global::Android.Runtime.Register ("b", "()J", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IRmInvoker, Appmetrica")]
		long B ();

		[global::Android.Runtime.Register ("c", "()J", "GetCHandler:Com.Yandex.Metrica.Impl.OB.IRmInvoker, Appmetrica")]
		long C ();
	}
}
