/*
 * Wraps a delegate as an Android long-click listener and passes it the long-pressed view.
 */
using View = Android.Views.View;

namespace Lanmerio.Android.Common.UiUtils
{
    public class ViewOnLongClickListener : Java.Lang.Object, View.IOnLongClickListener
    {
        private readonly Action<View> _action;

        public ViewOnLongClickListener(Action<View> action)
        {
            _action = action;
        }

        public bool OnLongClick(View v)
        {
            _action(v);

            // Returning true reports the long click as consumed.
            return true;
        }
    }
}
