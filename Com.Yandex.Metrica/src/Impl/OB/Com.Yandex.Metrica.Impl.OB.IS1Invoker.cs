/*
 * Binds a Java interface generic over T whose one method takes an int, a byte array and a Java map
 * from strings to string lists. It returns a Java.Lang.Object, because T is erased.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/S1", "", "Com.Yandex.Metrica.Impl.OB.IS1Invoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {
		"T",
	})]
	public interface IS1 : IJavaObject {

		// The Java Map<String, List<String>> surfaces as an IDictionary with IList values, and the
		// keys, lists and list entries are all declared nullable.
		[global::Android.Runtime.Register ("a", "(I[BLjava/util/Map;)Ljava/lang/Object;", "GetA_IarrayBLjava_util_Map_Handler:Com.Yandex.Metrica.Impl.OB.IS1Invoker, Appmetrica")]
		global::Java.Lang.Object A (int p0, byte[] p1, IDictionary<string?, global::System.Collections.Generic.IList<string?>?>? p2);
	}
}
