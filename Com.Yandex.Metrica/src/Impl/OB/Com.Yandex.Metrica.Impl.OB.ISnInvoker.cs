/*
 * Binds a Java interface generic over T with one method, a, that takes and returns a
 * Java.Lang.Object. Because T is erased, the result needs a cast to a concrete type.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Sn", "", "Com.Yandex.Metrica.Impl.OB.ISnInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T",
	})]
	public interface ISn : IJavaObject {

		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetA_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.ISnInvoker, Appmetrica")]
		global::Java.Lang.Object? A (global::Java.Lang.Object? p0);
	}
}
