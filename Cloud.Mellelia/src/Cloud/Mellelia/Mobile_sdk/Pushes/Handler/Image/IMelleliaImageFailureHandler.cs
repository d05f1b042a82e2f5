/*
 * Declares a callback that is called when an image fails to load. It receives the context, the
 * message, the handling state and the thrown error, and returns the retry strategy to use.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image
{
    [Register("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageFailureHandler", "", "Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.IMelleliaImageFailureHandlerInvoker")]
    public interface IMelleliaImageFailureHandler : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The third `Register` argument names the invoker and handler that connect Java calls to a
        /// managed implementation, so it must match that invoker type.
        /// </summary>
        [Register("onImageLoadingFailed", "(Landroid/content/Context;Lcloud/mellelia/mobile_sdk/pushes/RemoteMessage;Lcloud/mellelia/mobile_sdk/pushes/handler/MessageHandlingState;Ljava/lang/Throwable;)Lcloud/mellelia/mobile_sdk/pushes/handler/image/ImageRetryStrategy;", "GetOnImageLoadingFailed_Landroid_content_Context_Lcloud_mellelia_mobile_sdk_pushes_RemoteMessage_Lcloud_mellelia_mobile_sdk_pushes_handler_MessageHandlingState_Ljava_lang_Throwable_Handler:Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.IMelleliaImageFailureHandlerInvoker, Binding.Mellelia")]
        ImageRetryStrategy OnImageLoadingFailed(Context context, RemoteMessage message, MessageHandlingState state, Throwable error);
    }
}
