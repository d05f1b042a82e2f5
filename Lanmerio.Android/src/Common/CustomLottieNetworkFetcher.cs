/*
 * Lottie network fetcher that opens a GET connection to an animation URL and adds any headers that
 * the resolved IHeaderInjector supplies for that URL. It then hands the connection to Lottie's
 * default fetch result.
 */
using Com.Airbnb.Lottie.Network;
using DryIoc;
using Java.Net;
using Java.Interop;
using static Lanmerio.Common.DependencyInjection.DI;
using Lanmerio.Common.Networking;
using System;

namespace Lanmerio.Android.Common
{    
    public class CustomLottieNetworkFetcher : Java.Lang.Object, ILottieNetworkFetcher
    {
        public ILottieFetchResult FetchSync(string url)
        {
            var connection = (HttpURLConnection)new URL(url).OpenConnection();
            var headerInjector = ResolverBecauseConstructorInjectionIsNotPossible.Resolve<IHeaderInjector>();
            // Headers are added only when Inject returns true. Otherwise the request goes out with
            // no extra headers.
            if (headerInjector.Inject(url, out var headers)) {
                foreach (var (key, value) in headers) {
                    connection.SetRequestProperty(key, value);
                }
            }
            connection.RequestMethod = "GET";

            return new DefaultLottieFetchResult(connection);
        }
    }
}
