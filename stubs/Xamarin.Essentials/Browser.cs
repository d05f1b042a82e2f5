// Stand-in for Xamarin.Essentials.Browser (the served package only throws off a device): there
// is no browser here to open the page in.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));

            return Task.CompletedTask;
        }
    }
}
