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

namespace Com.Airbnb.Lottie.Network
{
    [Register("com/airbnb/lottie/network/LottieNetworkFetcher", "", "")]
    public interface ILottieNetworkFetcher : IJavaObject
    {
        ILottieFetchResult FetchSync(string url);
    }

    [Register("com/airbnb/lottie/network/LottieFetchResult", "", "")]
    public interface ILottieFetchResult : IJavaObject, IDisposable
    {
    }

    [Register("com/airbnb/lottie/network/DefaultLottieFetchResult", DoNotGenerateAcw = true)]
    public class DefaultLottieFetchResult : Java.Lang.Object, ILottieFetchResult
    {
        public DefaultLottieFetchResult(Java.Net.HttpURLConnection connection)
        {
            Connection = connection;
        }

        public Java.Net.HttpURLConnection Connection { get; }
    }
}
