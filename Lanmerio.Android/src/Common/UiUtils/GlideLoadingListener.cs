/*
 * Adapts Glide request callbacks to delegates. A successful load passes the resource as a
 * BitmapDrawable, or null if it is some other type, and a failure passes the GlideException.
 * Either delegate may be left null.
 */
using Android.Graphics.Drawables;
using Bumptech.Glide.Load;
using Bumptech.Glide.Load.Engine;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Lanmerio.Android.Common.UiUtils
{
    public class GlideLoadingListener : Java.Lang.Object, IRequestListener
    {
        readonly Action<BitmapDrawable> _onSuccess;
        readonly Action<GlideException> _onFail;

        public GlideLoadingListener(Action<BitmapDrawable> onSuccess, Action<GlideException> onFail = default)
        {
            _onSuccess = onSuccess;
            _onFail = onFail;
        }

        public bool OnLoadFailed(GlideException p0, Java.Lang.Object p1, ITarget p2, bool p3)
        {
            _onFail?.Invoke(p0);
            // Returning false lets Glide carry on with its normal handling, such as updating the
            // target.
            return false;
        }

        public bool OnResourceReady(Java.Lang.Object p0, Java.Lang.Object p1, ITarget p2, DataSource p3, bool p4)
        {
            _onSuccess?.Invoke(p0 as BitmapDrawable);
            return false;
        }
    }
}
