/*
 * Binds a Java reporting interface with two reportError overloads and one
 * reportUnhandledException, all void and all taking a PluginErrorDetails. The reportError
 * overloads differ in argument order as well as count, and only their JNI signatures keep them
 * apart in Java.
 */
namespace Com.Yandex.Metrica.Plugins {
	[global::Android.Runtime.Register ("com/yandex/metrica/plugins/IPluginReporter", "", "Com.Yandex.Metrica.Plugins.IPluginReporterInvoker")]
	public interface IPluginReporter : global::Android.Runtime.IJavaObject {

		[global::Android.Runtime.Register ("reportError", "(Lcom/yandex/metrica/plugins/PluginErrorDetails;Ljava/lang/String;)V", "GetReportError_Lcom_yandex_metrica_plugins_PluginErrorDetails_Ljava_lang_String_Handler:Com.Yandex.Metrica.Plugins.IPluginReporterInvoker, Appmetrica")]
		void ReportError (global::Com.Yandex.Metrica.Plugins.PluginErrorDetails? p0, string? p1);

		/// <summary>
		/// Here the two strings come first and the PluginErrorDetails comes last, the reverse of
		/// the two-argument overload above.
		/// </summary>
		[global::Android.Runtime.Register ("reportError", "(Ljava/lang/String;Ljava/lang/String;Lcom/yandex/metrica/plugins/PluginErrorDetails;)V", "GetReportError_Ljava_lang_String_Ljava_lang_String_Lcom_yandex_metrica_plugins_PluginErrorDetails_Handler:Com.Yandex.Metrica.Plugins.IPluginReporterInvoker, Appmetrica")]
		void ReportError (string? p0, string? p1, global::Com.Yandex.Metrica.Plugins.PluginErrorDetails? p2);

		[global::Android.Runtime.Register ("reportUnhandledException", "(Lcom/yandex/metrica/plugins/PluginErrorDetails;)V", "GetReportUnhandledException_Lcom_yandex_metrica_plugins_PluginErrorDetails_Handler:Com.Yandex.Metrica.Plugins.IPluginReporterInvoker, Appmetrica")]
		void ReportUnhandledException (global::Com.Yandex.Metrica.Plugins.PluginErrorDetails? p0);
	}
}
