/*
 * Binds a Java interface generic over T1, T2 and R whose single method takes two objects and
 * returns one. All three type parameters are erased to Java.Lang.Object.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Wm", "", "Com.Yandex.Metrica.Impl.OB.IWmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T1",
		"T2",
		"R",
	})]
	public interface IWm : IJavaObject {

		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "GetA_Ljava_lang_Object_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IWmInvoker, Appmetrica")]
		global::Java.Lang.Object? A (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1);
	}
}
