/*
 * Exposes the Java OnOtpCompletionListener interface to C#, whose single callback receives a
 * string.
 */
using System;
using Android.Runtime;

namespace Com.Tortevio {
	[Register ("com/tortevio/OnOtpCompletionListener", "", "Com.Tortevio.IOnOtpCompletionListenerInvoker")]
	public interface IOnOtpCompletionListener : IJavaObject, IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// Signature: one java.lang.String argument, void return.
		/// </summary>
		[Register ("onOtpCompleted", "(Ljava/lang/String;)V", "GetOnOtpCompleted_Ljava_lang_String_Handler:Com.Tortevio.IOnOtpCompletionListenerInvoker, OtpViewBinding")]
		void OnOtpCompleted (string p0);
	}

}
