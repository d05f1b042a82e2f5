// Stand-in for Plugin.Media's Plugin.Media.Abstractions.IMedia (the package is not served here):
// the device's photo gallery and camera.
using System.Threading.Tasks;

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsPickPhotoSupported { get; }

        Task<bool> Initialize();

        /// <summary>
        /// The photo the user picked from the gallery, or null when the user cancelled.
        /// </summary>
        Task<MediaFile> PickPhotoAsync();
    }
}
