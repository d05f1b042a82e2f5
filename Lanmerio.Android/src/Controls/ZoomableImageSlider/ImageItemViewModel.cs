namespace Lanmerio.Android.Controls.ZoomableImageSlider
{
    /// <summary>
    /// One image of the slider, by its URL.
    /// </summary>
    public class ImageItemViewModel
    {
        public ImageItemViewModel(string url)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
