// Stand-in for Com.Airbnb.Lottie (the Lottie animation library's binding): its configuration, the
// network fetcher the app supplies, compositions read from JSON, and LottieAnimationView, which
// keeps the animation it was given (composition or URL) and whether it plays. Nothing is drawn.
using System;
using System.Text.Json;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;
using Com.Airbnb.Lottie.Network;

namespace Com.Airbnb.Lottie
{
    [Register("com/airbnb/lottie/L", DoNotGenerateAcw = true)]
    public static class Lottie
    {
        public static LottieConfig Config { get; private set; }

        public static void Initialize(LottieConfig config)
        {
            Config = config;
        }
    }

    [Register("com/airbnb/lottie/LottieConfig", DoNotGenerateAcw = true)]
    public class LottieConfig : Java.Lang.Object
    {
        LottieConfig(ILottieNetworkFetcher networkFetcher)
        {
            NetworkFetcher = networkFetcher;
        }

        public ILottieNetworkFetcher NetworkFetcher { get; }

        [Register("com/airbnb/lottie/LottieConfig$Builder", DoNotGenerateAcw = true)]
        public class Builder : Java.Lang.Object
        {
            ILottieNetworkFetcher networkFetcher;

            public Builder SetNetworkFetcher(ILottieNetworkFetcher fetcher)
            {
                networkFetcher = fetcher;
                return this;
            }

            public LottieConfig Build()
            {
                return new LottieConfig(networkFetcher);
            }
        }
    }

    [Register("com/airbnb/lottie/LottieComposition", DoNotGenerateAcw = true)]
    public class LottieComposition : Java.Lang.Object
    {
        internal LottieComposition(string json, string cacheKey)
        {
            Json = json;
            CacheKey = cacheKey;
        }

        public string Json { get; }

        public string CacheKey { get; }
    }

    [Register("com/airbnb/lottie/LottieResult", DoNotGenerateAcw = true)]
    public sealed class LottieResult : Java.Lang.Object
    {
        internal LottieResult(Java.Lang.Object value, System.Exception exception)
        {
            Value = value;
            Exception = exception;
        }

        public Java.Lang.Object Value { get; }

        public System.Exception Exception { get; }
    }

    [Register("com/airbnb/lottie/LottieCompositionFactory", DoNotGenerateAcw = true)]
    public static class LottieCompositionFactory
    {
        /// <summary>
        /// A composition of the JSON, or (for text that is not JSON) a result holding the error.
        /// </summary>
        public static LottieResult FromJsonStringSync(string json, string cacheKey)
        {
            try
            {
                using (JsonDocument.Parse(json))
                {
                }
            }
            catch (JsonException e)
            {
                return new LottieResult(null, e);
            }
            return new LottieResult(new LottieComposition(json, cacheKey), null);
        }
    }

    [Register("com/airbnb/lottie/LottieAnimationView", DoNotGenerateAcw = true)]
    public class LottieAnimationView : AppCompatImageView
    {
        public LottieAnimationView(Context context) : base(context)
        {
        }

        public LottieAnimationView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string ImageAssetsFolder { get; set; }

        public bool HardwareAccelerationEnabled { get; private set; }

        public LottieComposition Composition { get; set; }

        /// <summary>
        /// The URL given by FromUrl, with its cache key.
        /// </summary>
        public string AnimationUrl { get; private set; }

        public string AnimationCacheKey { get; private set; }

        public bool IsAnimating { get; private set; }

        /// <summary>
        /// Raised when a played animation ends; no animation runs in the stand-in.
        /// </summary>
        public event EventHandler AnimationEnd;

        public void EnableHardwareAcceleration()
        {
            HardwareAccelerationEnabled = true;
        }

        public void FromUrl(string url, string cacheKey)
        {
            AnimationUrl = url;
            AnimationCacheKey = cacheKey;
        }

        /// <summary>
        /// The raw resource of the animation shown.
        /// </summary>
        public int AnimationResId { get; private set; }

        public void SetAnimation(int rawRes) => AnimationResId = rawRes;

        public void PlayAnimation()
        {
            IsAnimating = true;
        }
    }
}
