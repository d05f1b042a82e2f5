// Stand-in for Bumptech.Glide (the Glide image loader's binding): Glide's set-up, and requests that
// load nothing here; a request put into an ImageView records on it the model it was asked to load
// (read back as imageView.LoadedUrl).
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Bumptech.Glide.Load.Engine.Cache;
using Bumptech.Glide.Request;
using Bumptech.Glide.Request.Target;

namespace Bumptech.Glide.Request
{
    [Register("com/bumptech/glide/request/RequestListener", "", "")]
    public interface IRequestListener : IJavaObject
    {
        bool OnLoadFailed(Load.Engine.GlideException e, Java.Lang.Object model, ITarget target, bool isFirstResource);

        bool OnResourceReady(Java.Lang.Object resource, Java.Lang.Object model, ITarget target, Load.DataSource dataSource, bool isFirstResource);
    }

    [Register("com/bumptech/glide/request/FutureTarget", "", "")]
    public interface IFutureTarget : ITarget
    {
        Java.Lang.Object Get();
    }
}
