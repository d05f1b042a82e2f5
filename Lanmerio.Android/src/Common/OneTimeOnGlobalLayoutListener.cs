/*
 * Global layout listener that passes its view to a handler on the next layout pass and then
 * unregisters itself.
 */
using System;
using Android.Views;
using Java.Lang;

namespace Lanmerio.Android.Common
{
    public class OneTimeOnGlobalLayoutListener : Java.Lang.Object, ViewTreeObserver.IOnGlobalLayoutListener
    {
        readonly View _view;
        readonly Action<View> _onGlobalLayoutHandler;

        public OneTimeOnGlobalLayoutListener(View view, Action<View> onGlobalLayoutHandler)
        {
            _view = view;
            _onGlobalLayoutHandler = onGlobalLayoutHandler;
        }

        public void OnGlobalLayout()
        {
            _onGlobalLayoutHandler?.Invoke(_view);
            // Removal comes after the handler, so if the handler throws, the listener stays
            // registered.
            _view.ViewTreeObserver.RemoveOnGlobalLayoutListener(this); //remove itself after the event occurs
        }
    }
}
