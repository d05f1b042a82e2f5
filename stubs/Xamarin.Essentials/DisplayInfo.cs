// Stand-in for Xamarin.Essentials.DisplayInfo: a screen's size, with the member the code reads.
namespace Xamarin.Essentials
{
    public readonly struct DisplayInfo
    {
        /// <param name="height">The screen height in pixels.</param>
        public DisplayInfo(double height)
        {
            Height = height;
        }

        /// <summary>The screen height in pixels.</summary>
        public double Height { get; }
    }
}
