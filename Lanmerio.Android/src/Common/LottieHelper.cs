/*
 * Static helpers that keep Lottie animation JSON in the app cache, keyed by URL. They can download
 * and store it, load and parse it, or remove it. Each call resolves ICache from the container on
 * its own.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Android.Content;
using Com.Airbnb.Lottie;
using DryIoc;
using static Lanmerio.Common.DependencyInjection.DI;
using Lanmerio.Common.Cache;

namespace Lanmerio.Android.Common
{
    public static class LottieHelper
    {
        public static async Task CacheAnimation(string url)
        {
            var cache = ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ICache>();
            
            var rawData = await cache.DownloadFrom(url);
            // A failed download leaves the cache unchanged and raises no error.
            if (rawData.IsSuccess) {
                await cache.SaveCustomScreenAnimation(url, rawData.Value);
            }
        }
        
        public static async Task<LottieComposition> GetAnimation(string url)
        {
            var cache = ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ICache>();
            var rawData = await cache.TryGet<byte[]>(url);
            if (rawData is null) {
                return null;
            }
            // The bytes are decoded and parsed synchronously, with the URL plus a suffix as the
            // composition's cache key. A failed parse leaves Value null, so null is returned.
            return LottieCompositionFactory.FromJsonStringSync(Encoding.Default.GetString(rawData), $"{url}-lottie_animation").Value as LottieComposition;
        }
        
        public static async Task RemoveAnimation(string url)
        {
            var cache = ResolverBecauseConstructorInjectionIsNotPossible.Resolve<ICache>();
            await cache.Remove(url);
        }
    }
}
