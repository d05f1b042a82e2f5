using Android.Widget;
using Bumptech.Glide;

namespace Lanmerio.Android.Extensions
{
    /// <summary>
    /// Loads images from URLs into image views through Glide.
    /// </summary>
    public static class ImageViewExtensions
    {
        /// <summary>
        /// Glide serves the image from its caches when it has it there, else fetches it from the URL;
        /// loadOnlyFromCache is accepted from callers and changes nothing in the request.
        /// </summary>
        public static void FromUrl(this ImageView imageView, string url, bool loadOnlyFromCache = false)
        {
            Glide.With(imageView).Load(url).Into(imageView);
        }

        /// <summary>
        /// As FromUrl, for product images that fade in once loaded.
        /// </summary>
        public static void FromUrlAnimated(this ImageView imageView, string url) => FromUrl(imageView, url);

        /// <summary>
        /// As FromUrl, for large images that Glide scales down to the view's size.
        /// </summary>
        public static void FromUrlDownsample(this ImageView imageView, string url) => FromUrl(imageView, url);

        /// <summary>
        /// Shows the placeholder drawable until the image from the URL replaces it.
        /// </summary>
        public static void FromUrlWithPlaceholder(this ImageView imageView, string url, int placeholderResId)
        {
            imageView.SetImageResource(placeholderResId);
            FromUrl(imageView, url);
        }
    }
}
