/*
 * Binds a Java interface with two void methods, a and b, each taking a java.util.List of Integer.
 */
using System.Collections.Generic;
using Android.Runtime;

namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/Xb", "", "Com.Yandex.Metrica.Impl.OB.IXbInvoker")]
	public interface IXb : IJavaObject {

		/// <summary>
		/// The list holds boxed Java.Lang.Integer values, not C# int, so each element needs
		/// IntValue() and may be null.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Ljava/util/List;)V", "GetA_Ljava_util_List_Handler:Com.Yandex.Metrica.Impl.OB.IXbInvoker, Appmetrica")]
		void A (global::System.Collections.Generic.IList<global::Java.Lang.Integer?>? p0);

		[global::Android.Runtime.Register ("b", "(Ljava/util/List;)V", "GetB_Ljava_util_List_Handler:Com.Yandex.Metrica.Impl.OB.IXbInvoker, Appmetrica")]
		void B (global::System.Collections.Generic.IList<global::Java.Lang.Integer?>? p0);
	}
}
