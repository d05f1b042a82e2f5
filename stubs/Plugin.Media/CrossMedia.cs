// Stand-in for Plugin.Media's Plugin.Media.CrossMedia (the package is not served here): the
// platform's media service. Off a device there is no gallery: picking is not supported and gives
// no photo, unless a host sets Current to a gallery of its own (as a test's user picking a photo).
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; set; } = new NoGalleryMedia();

        private sealed class NoGalleryMedia : IMedia
        {
            public bool IsPickPhotoSupported => false;

            public Task<bool> Initialize() => Task.FromResult(true);

            public Task<MediaFile> PickPhotoAsync() => Task.FromResult<MediaFile>(null);
        }
    }
}
