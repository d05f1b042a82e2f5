/*
 * Binds a Java interface that pairs each no-argument method with an overload of the same name. a
 * returns a long, while a(long) returns an ISh. b returns a string, while b(string) returns an
 * ISh.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Sh", "", "Com.Yandex.Metrica.Impl.OB.IShInvoker")]
	public interface ISh : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()J", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IShInvoker, Appmetrica")]
		long A ();

		/// <summary>
		/// Because the return type is ISh, calls can be chained, as in x.A(5).B("s"). Whether the
		/// result is the same object is up to the Java implementation.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(J)Lcom/yandex/metrica/impl/ob/Sh;", "GetA_JHandler:Com.Yandex.Metrica.Impl.OB.IShInvoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.ISh? A (long p0);

		[global::Android.Runtime.Register ("b", "()Ljava/lang/String;", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IShInvoker, Appmetrica")]
		string? B ();

		[global::Android.Runtime.Register ("b", "(Ljava/lang/String;)Lcom/yandex/metrica/impl/ob/Sh;", "GetB_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IShInvoker, Appmetrica")]
		global::Com.Yandex.Metrica.Impl.OB.ISh? B (string? p0);
	}
}
