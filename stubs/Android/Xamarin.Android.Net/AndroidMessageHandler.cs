// Stand-in for Xamarin.Android.Net.AndroidMessageHandler (Mono.Android):
// the platform's HTTP handler. Here it is .NET's HttpClientHandler, so requests really go out, with
// its proxy, cookie, decompression and certificate-validation settings.
using System.Net.Http;

namespace Xamarin.Android.Net
{
    public class AndroidMessageHandler : HttpClientHandler
    {
    }
}
