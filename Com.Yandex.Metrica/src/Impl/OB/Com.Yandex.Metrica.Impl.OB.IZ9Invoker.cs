/*
 * Binds a Java interface generic over T with three a overloads. One takes nothing and returns an
 * object, one takes a byte array and returns an object, and one takes an object and returns a byte
 * array.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Z9", "", "Com.Yandex.Metrica.Impl.OB.IZ9Invoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T",
	})]
	public interface IZ9 : IJavaObject {

		[global::Android.Runtime.Register ("a", "()Ljava/lang/Object;", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IZ9Invoker, Appmetrica")]
		global::Java.Lang.Object? A ();

		// A(byte[]) and A(Java.Lang.Object) both accept null, so a bare null argument is ambiguous
		// in C# and needs a cast.
		[global::Android.Runtime.Register ("a", "([B)Ljava/lang/Object;", "GetA_arrayBHandler:Com.Yandex.Metrica.Impl.OB.IZ9Invoker, Appmetrica")]
		global::Java.Lang.Object? A (byte[]? p0);

		[global::Android.Runtime.Register ("a", "(Ljava/lang/Object;)[B", "GetA_Ljava_lang_Object_Handler:Com.Yandex.Metrica.Impl.OB.IZ9Invoker, Appmetrica")]
		byte[]? A (global::Java.Lang.Object? p0);
	}
}
