// Stand-in for Xamarin.Essentials.ShareFile: a file to share, by path and content type.
namespace Xamarin.Essentials
{
    public class ShareFile
    {
        public ShareFile(string fullPath, string contentType)
        {
            FullPath = fullPath;
            ContentType = contentType;
        }

        public string FullPath { get; }

        public string ContentType { get; }
    }
}
