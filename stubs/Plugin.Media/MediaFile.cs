// Stand-in for Plugin.Media's Plugin.Media.Abstractions.MediaFile (the package is not served
// here): a picked or taken photo, known by its file path.
namespace Plugin.Media.Abstractions
{
    public sealed class MediaFile
    {
        /// <param name="path">The file's full path.</param>
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
