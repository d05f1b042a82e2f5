/*
 * Binds a Java interface generic over T and R with one method, a, that takes an object and returns
 * an object. Both type parameters erase to Java.Lang.Object here.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Ym", "", "Com.Yandex.Metrica.Impl.OB.IYmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T",
		"R",
	})]
	public interface IYm : IJavaObject {

		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetA_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IYmInvoker, Appmetrica")]
		global::Java.Lang.Object? A (global::Java.Lang.Object? p0);
	}
}
