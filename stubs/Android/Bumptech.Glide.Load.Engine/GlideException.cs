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

namespace Bumptech.Glide.Load.Engine
{
    [Register("com/bumptech/glide/load/engine/GlideException", DoNotGenerateAcw = true)]
    public sealed class GlideException : Java.Lang.Exception
    {
        GlideException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
