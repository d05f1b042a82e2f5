// Stand-in for Xamarin.Essentials.ShareFileRequest: a request to share one file.
namespace Xamarin.Essentials
{
    public class ShareFileRequest
    {
        public ShareFileRequest(ShareFile file)
        {
            File = file;
        }

        public ShareFile File { get; }
    }
}
