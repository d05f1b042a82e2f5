// Stand-in for Android.Graphics.ImageFormatType (Mono.Android): the image formats the app names.
namespace Android.Graphics
{
    public enum ImageFormatType
    {
        Unknown = 0,
        Nv21 = 17
    }
}
