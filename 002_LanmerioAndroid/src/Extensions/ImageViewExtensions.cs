using Android.Widget;
using Bumptech.Glide;

namespace Lanmerio.Android.Extensions
{
    /// <summary>
    /// Image loading: the view shows the image at a URL, fetched through Glide.
    /// </summary>
    public static class ImageViewExtensions
    {
        public static void FromUrl(this ImageView imageView, string url, bool loadOnlyFromCache = false)
        {
            Glide.With(imageView).Load(url).Into(imageView);
        }

        public static void FromUrlDownsample(this ImageView imageView, string url)
        {
            Glide.With(imageView).Load(url).Into(imageView);
        }

        /// <summary>
        /// The placeholder shows until the image arrives.
        /// </summary>
        public static void FromUrlWithPlaceholder(this ImageView imageView, string url, int placeholderResId)
        {
            imageView.SetImageResource(placeholderResId);
            Glide.With(imageView).Load(url).Into(imageView);
        }
    }
}
