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

namespace Bumptech.Glide.Load.Engine.Cache
{
    [Register("com/bumptech/glide/load/engine/cache/DiskCache$Factory", "", "")]
    public interface IDiskCacheFactory : IJavaObject
    {
    }

    [Register("com/bumptech/glide/load/engine/cache/InternalCacheDiskCacheFactory", DoNotGenerateAcw = true)]
    public class InternalCacheDiskCacheFactory : Java.Lang.Object, IDiskCacheFactory
    {
        public InternalCacheDiskCacheFactory(Context context, long diskCacheSize)
        {
            DiskCacheSize = diskCacheSize;
        }

        public long DiskCacheSize { get; }
    }
}
