/*
 * Binds a second Java interface that declares the same three methods, with the same JNI
 * signatures, as IPluginReporter. It does not inherit from IPluginReporter, so one C# object can
 * implement both, but a value of one type cannot be used as the other.
 */
namespace Com.Yandex.Metrica.Plugins {
	[global::Android.Runtime.Register ("com/yandex/metrica/plugins/YandexMetricaPlugins", "", "Com.Yandex.Metrica.Plugins.IYandexMetricaPluginsInvoker")]
	public interface IYandexMetricaPlugins : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("reportError", "(Lcom/yandex/metrica/plugins/PluginErrorDetails;Ljava/lang/String;)V", "GetReportError_Lcom_yandex_metrica_plugins_PluginErrorDetails_Ljava_lang_String_Handler:Com.Yandex.Metrica.Plugins.IYandexMetricaPluginsInvoker, Appmetrica")]
		void ReportError (global::Com.Yandex.Metrica.Plugins.PluginErrorDetails? p0, string? p1);

		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;Ljava/lang/String;Lcom/yandex/metrica/plugins/PluginErrorDetails;)V", "GetReportError_Ljava_lang_String_Ljava_lang_String_Lcom_yandex_metrica_plugins_PluginErrorDetails_Handler:Com.Yandex.Metrica.Plugins.IYandexMetricaPluginsInvoker, Appmetrica")]
		void ReportError (string? p0, string? p1, global::Com.Yandex.Metrica.Plugins.PluginErrorDetails? p2);

		/// <summary>
		/// Takes only a PluginErrorDetails, with none of the extra strings that both reportError
		/// overloads carry.
		/// </summary>
		[global::Android.Runtime.Register ("reportUnhandledException", "(Lcom/yandex/metrica/plugins/PluginErrorDetails;)V", "GetReportUnhandledException_Lcom_yandex_metrica_plugins_PluginErrorDetails_Handler:Com.Yandex.Metrica.Plugins.IYandexMetricaPluginsInvoker, Appmetrica")]
		void ReportUnhandledException (global::Com.Yandex.Metrica.Plugins.PluginErrorDetails? p0);
	}
}
