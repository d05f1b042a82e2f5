/*
 * Binds a Java callback interface with two entry points. onError receives a string and onResult
 * receives an org.json JSONObject, and both are passed as nullable references.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Rl", "", "Com.Yandex.Metrica.Impl.OB.IRlInvoker")]
	public interface IRl : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("onError", "(Ljava/lang/String;)V", "GetOnError_Ljava_lang_String_Handler:Com.Yandex.Metrica.Impl.OB.IRlInvoker, Appmetrica")]
		void OnError (string? p0);

		[global::Android.Runtime.Register ("onResult", "(Lorg/json/JSONObject;)V", "GetOnResult_Lorg_json_JSONObject_Handler:Com.Yandex.Metrica.Impl.OB.IRlInvoker, Appmetrica")]
		void OnResult (global::Org.Json.JSONObject? p0);
	}
}
