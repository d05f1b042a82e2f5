/*
 * Exposes a Java interface whose method a is overloaded four ways: no argument returning a string,
 * a bool, one string, and three strings. Alongside these sit a no-argument b and a
 * string-returning c.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/S7", "", "Com.Yandex.Metrica.Impl.OB.IS7Invoker")]
	public interface IS7 : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "()Ljava/lang/String;", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IS7Invoker, Appmetrica")]
		string? A ();

		/// <summary>
		/// Z in the JNI signature is a Java boolean, which maps to a C# bool.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Z)V", "GetA_ZHandler:Com.Yandex.Metrica.Impl.OB.IS7Invoker, Appmetrica")]
		void A (bool p0);

		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;)V", "GetA_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IS7Invoker, Appmetrica")]
		void A (string? p0);

		/// <summary>
		/// The three strings are positional and all nullable, and nothing in this declaration names
		/// or checks them.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetA_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IS7Invoker, Appmetrica")]
		void A (string? p0, string? p1, string? p2);

		[global::Android.Runtime.Register ("b", "()V", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IS7Invoker, Appmetrica")]
		void B ();

		[global::Android.Runtime.Register ("c", "()Ljava/lang/String;", "GetCHandler:Com.Yandex.Metrica.Impl.OB.IS7Invoker, Appmetrica")]
		string? C ();
	}
}
