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

namespace Bumptech.Glide
{
    [Register("com/bumptech/glide/Glide", DoNotGenerateAcw = true)]
    public class Glide : Java.Lang.Object
    {
        static Glide instance;

        internal static readonly ConditionalWeakTable<ImageView, string> LoadedModels = new ConditionalWeakTable<ImageView, string>();

        Glide(GlideBuilder builder)
        {
            Builder = builder;
        }

        /// <summary>
        /// The builder Glide was made from (its disk cache factory).
        /// </summary>
        public GlideBuilder Builder { get; }

        public TrimMemory LastTrimMemoryLevel { get; private set; }

        /// <summary>
        /// Builds Glide from the builder; Get made before it builds Glide with defaults.
        /// </summary>
        public static void Init(Context context, GlideBuilder builder)
        {
            instance = new Glide(builder);
        }

        public static Glide Get(Context context)
        {
            return instance ??= new Glide(new GlideBuilder());
        }

        public static RequestManager With(Context context)
        {
            return new RequestManager();
        }

        public static RequestManager With(View view)
        {
            return new RequestManager();
        }

        public static RequestManager With(AndroidX.Fragment.App.Fragment fragment)
        {
            return new RequestManager();
        }

        public void OnTrimMemory(TrimMemory level)
        {
            LastTrimMemoryLevel = level;
        }
    }

    [Register("com/bumptech/glide/GlideBuilder", DoNotGenerateAcw = true)]
    public sealed class GlideBuilder : Java.Lang.Object
    {
        public IDiskCacheFactory DiskCacheFactory { get; private set; }

        public GlideBuilder SetDiskCache(IDiskCacheFactory diskCacheFactory)
        {
            DiskCacheFactory = diskCacheFactory;
            return this;
        }
    }

    [Register("com/bumptech/glide/RequestManager", DoNotGenerateAcw = true)]
    public class RequestManager : Java.Lang.Object
    {
        internal RequestManager()
        {
        }

        public RequestBuilder AsBitmap()
        {
            return new RequestBuilder();
        }

        public RequestBuilder Load(string model)
        {
            return new RequestBuilder().Load(model);
        }
    }

    [Register("com/bumptech/glide/RequestBuilder", DoNotGenerateAcw = true)]
    public class RequestBuilder : Java.Lang.Object
    {
        internal RequestBuilder()
        {
        }

        public string Model { get; private set; }

        public IRequestListener RequestListener { get; private set; }

        public RequestBuilder Load(string model)
        {
            Model = model;
            return this;
        }

        public RequestBuilder Listener(IRequestListener listener)
        {
            RequestListener = listener;
            return this;
        }

        /// <summary>
        /// Records the model on the view (imageView.LoadedUrl); nothing is loaded.
        /// </summary>
        public ITarget Into(ImageView view)
        {
            Glide.LoadedModels.AddOrUpdate(view, Model);
            return null;
        }

        /// <summary>
        /// A target whose Get gives no resource: no image can be fetched here.
        /// </summary>
        public IFutureTarget Submit()
        {
            return new FutureTarget();
        }

        sealed class FutureTarget : Java.Lang.Object, IFutureTarget
        {
            public Java.Lang.Object Get()
            {
                return null;
            }
        }
    }

    public static class GlideImageViewExtensions
    {
        extension(ImageView view)
        {
            /// <summary>
            /// The model (URL) last put into this view through Glide, or null.
            /// </summary>
            public string LoadedUrl => Glide.LoadedModels.TryGetValue(view, out var model) ? model : null;
        }
    }
}
