/*
 * Maps a Java interface whose a method takes a string and whose c method returns one. Java strings
 * cross as nullable C# strings in both directions.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/N8", "", "Com.Yandex.Metrica.Impl.OB.IN8Invoker")]
	public interface IN8 : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("a", "(Ljava/lang/String;)V", "GetA_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IN8Invoker, Appmetrica")]
		void A (string? p0);

		[global::Android.Runtime.Register ("c", "()Ljava/lang/String;", "GetCHandler:Com.Yandex.Metrica.Impl.OB.IN8Invoker, Appmetrica")]
		string? C ();
	}
}
