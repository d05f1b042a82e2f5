/*
 * Declares a callback that loads an image as a `Bitmap` for a message, given the context and the
 * current handling state.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Java.Interop;

namespace Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image
{
    [Register("cloud/mellelia/mobile_sdk/pushes/handler/image/MelleliaImageLoader", "", "Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.IMelleliaImageLoaderInvoker")]
    public interface IMelleliaImageLoader : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Java calls reach a managed implementation through the invoker and handler named in
        /// `Register`, so renaming that invoker breaks the binding.
        /// </summary>
        [Register("onLoadImage", "(Landroid/content/Context;Lcloud/mellelia/mobile_sdk/pushes/RemoteMessage;Lcloud/mellelia/mobile_sdk/pushes/handler/MessageHandlingState;)Landroid/graphics/Bitmap;", "GetOnLoadImage_Landroid_content_Context_Lcloud_mellelia_mobile_sdk_pushes_RemoteMessage_Lcloud_mellelia_mobile_sdk_pushes_handler_MessageHandlingState_Handler:Cloud.Mellelia.Mobile_sdk.Pushes.Handler.Image.IMelleliaImageLoaderInvoker, Binding.Mellelia")]
        Bitmap OnLoadImage(Context context, RemoteMessage message, MessageHandlingState state);
    }
}
