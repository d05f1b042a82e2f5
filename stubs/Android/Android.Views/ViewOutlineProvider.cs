// Stand-in for Android.Views.ViewOutlineProvider (Mono.Android): gives a view's outline; nothing is
// drawn here.
using Android.Graphics;
using Android.Runtime;

namespace Android.Views
{
    [Register("android/view/ViewOutlineProvider", DoNotGenerateAcw = true)]
    public abstract class ViewOutlineProvider : Java.Lang.Object
    {
        public abstract void GetOutline(View? view, Outline? outline);
    }
}
