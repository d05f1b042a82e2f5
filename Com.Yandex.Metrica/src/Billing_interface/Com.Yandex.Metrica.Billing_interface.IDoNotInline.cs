namespace Com.Yandex.Metrica.Billing_interface {
	/// <summary>
	/// Binds the Java annotation interface DoNotInline; Java objects that carry it are wrapped by
	/// IDoNotInlineInvoker.
	/// </summary>
	[global::Android.Runtime.Register ("com/yandex/metrica/billing_interface/DoNotInline", "", "Com.Yandex.Metrica.Billing_interface.IDoNotInlineInvoker")]
	public interface IDoNotInline : global::Java.Lang.Annotation.IAnnotation {
	}
}
