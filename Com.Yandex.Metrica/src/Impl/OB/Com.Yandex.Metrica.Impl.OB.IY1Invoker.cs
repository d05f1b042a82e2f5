/*
 * Binds a Java interface generic over T with one void method, b. Because T is erased, any
 * Java.Lang.Object can be passed, and null is allowed.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Y1", "", "Com.Yandex.Metrica.Impl.OB.IY1Invoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T",
	})]
	public interface IY1 : IJavaObject {

		[global::Android.Runtime.Register ("b", "(Ljava/lang/Object;)V", "GetB_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IY1Invoker, Appmetrica")]
		void B (global::Java.Lang.Object? p0);
	}
}
