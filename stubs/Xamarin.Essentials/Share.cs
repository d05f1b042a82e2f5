// Stand-in for Xamarin.Essentials.Share (the served package only throws off a device): no share
// sheet is here to offer the file to other apps; the last file offered is kept, as the sheet shows it.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static ShareFile Shown { get; private set; }

        public static Task RequestAsync(ShareFileRequest request)
        {
            if (request?.File == null)
                throw new ArgumentException("A file to share is needed.", nameof(request));

            Shown = request.File;
            return Task.CompletedTask;
        }
    }
}
