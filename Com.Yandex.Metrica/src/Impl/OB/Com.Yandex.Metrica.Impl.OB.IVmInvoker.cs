/*
 * Binds a Java interface generic over T1 and T2 with one void method that takes two arguments.
 * Both type parameters are erased to Java.Lang.Object in C#.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Vm", "", "Com.Yandex.Metrica.Impl.OB.IVmInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T1",
		"T2",
	})]
	public interface IVm : IJavaObject {

		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;Ljava/lang/Object;)V", "GetA_Ljava_lang_Object_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IVmInvoker, Appmetrica")]
		void A (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1);
	}
}
