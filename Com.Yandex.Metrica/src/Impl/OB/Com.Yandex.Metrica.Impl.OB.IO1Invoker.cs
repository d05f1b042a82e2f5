/*
 * Binds a Java interface of void methods, most of which take an Android Intent. The Java names a
 * and b are overloaded, and each C# overload stays tied to its Java method only by the JNI
 * signature in its Register attribute. Changing a parameter list here without changing that
 * signature breaks the binding.
 */
namespace Com.Yandex.Metrica.Impl.OB {
	[global::Android.Runtime.Register ("com/yandex/metrica/impl/ob/O1", "", "Com.Yandex.Metrica.Impl.OB.IO1Invoker")]
	public interface IO1 : global::Android.Runtime.IJavaObject {

		/// <summary>
		/// The third Register argument names the handler getter and the invoker type that the
		/// runtime uses when Java calls into a managed implementation.
		/// </summary>
		[global::Android.Runtime.Register ("a", "()V", "GetAHandler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void A ();

		[global::Android.Runtime.Register ("a", "(Landroid/content/Intent;)V", "GetA_Landroid_content_Intent_Handler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void A (global::Android.Content.Intent? p0);

		[global::Android.Runtime.Register ("a", "(Landroid/content/Intent;I)V", "GetA_Landroid_content_Intent_IHandler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void A (global::Android.Content.Intent? p0, int p1);

		/// <summary>
		/// The two trailing ints make the descriptor (Landroid/content/Intent;II)V distinct from
		/// the other a overloads that share the Java name.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Landroid/content/Intent;II)V", "GetA_Landroid_content_Intent_IIHandler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void A (global::Android.Content.Intent? p0, int p1, int p2);

		[global::Android.Runtime.Register ("b", "()V", "GetBHandler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void B ();

		[global::Android.Runtime.Register ("b", "(Landroid/content/Intent;)V", "GetB_Landroid_content_Intent_Handler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void B (global::Android.Content.Intent? p0);

		[global::Android.Runtime.Register ("c", "(Landroid/content/Intent;)V", "GetC_Landroid_content_Intent_Handler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void C (global::Android.Content.Intent? p0);

		/// <summary>
		/// Takes the Android Configuration type directly and keeps the Java name
		/// onConfigurationChanged, converted to PascalCase.
		/// </summary>
		[global::Android.Runtime.Register ("onConfigurationChanged", "(Landroid/content/res/Configuration;)V", "GetOnConfigurationChanged_Landroid_content_res_Configuration_Handler:Com.Yandex.Metrica.Impl.OB.IO1Invoker, Appmetrica")]
		void OnConfigurationChanged (global::Android.Content.Res.Configuration? p0);
	}
}
