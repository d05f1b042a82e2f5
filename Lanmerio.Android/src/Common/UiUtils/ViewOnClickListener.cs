/*
 * Wraps a delegate as an Android click listener, so a lambda can be used where a Java
 * IOnClickListener is required. The clicked view is passed to the delegate.
 */
using View = Android.Views.View;

namespace Lanmerio.Android.Common.UiUtils
{
    public class ViewOnClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Action<View> _action;

        public ViewOnClickListener(Action<View> action)
        {
            _action = action;
        }

        public void OnClick(View v)
        {
            _action(v);
        }
    }
}
