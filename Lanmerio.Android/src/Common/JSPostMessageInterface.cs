/*
 * Bridge object whose OnPostMessage method is exposed to page JavaScript in a web view. It
 * forwards each message string to the stored callback.
 */
using System;
using Android.Webkit;
using Java.Interop;

namespace Lanmerio.Android.Common
{
    public class JSPostMessageInterface : Java.Lang.Object
    {
        public Action<string> OnMessageReceived;

        public JSPostMessageInterface(Action<string> onMessageReceived)
        {
            OnMessageReceived = onMessageReceived;
        }

        /// <summary>
        /// JavascriptInterface makes the method callable from script, and Export gives it its Java
        /// name. If the public callback is null, messages are dropped.
        /// </summary>
        [JavascriptInterface]
        [Export("OnPostMessage")]
        public void OnPostMessage(string message)
        {
            OnMessageReceived?.Invoke(message);
        }
    }
}
