/*
 * Binds a Java interface that extends IF2, so implementers must also provide IF2's members. It
 * adds two void methods, a and b, each taking an IXm.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/W6", "", "Com.Yandex.Metrica.Impl.OB.IW6Invoker")]
	public interface IW6 : global::Com.Yandex.Metrica.Impl.OB.IF2 {

		/// <summary>
		/// IXm is the generic interface bound later in this namespace. Its own type argument is
		/// erased here.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Lcom/yandex/metrica/impl/ob/Xm;)V", "GetA_Lcom_yandex_metrica_impl_ob_Xm_Handler:Com.Yandex.Metrica.Impl.OB.IW6Invoker, Appmetrica")]
		void A (global::Com.Yandex.Metrica.Impl.OB.IXm? p0);

		[global::Android.Runtime.Register ("b", "(Lcom/yandex/metrica/impl/ob/Xm;)V", "GetB_Lcom_yandex_metrica_impl_ob_Xm_Handler:Com.Yandex.Metrica.Impl.OB.IW6Invoker, Appmetrica")]
		void B (global::Com.Yandex.Metrica.Impl.OB.IXm? p0);
	}
}
