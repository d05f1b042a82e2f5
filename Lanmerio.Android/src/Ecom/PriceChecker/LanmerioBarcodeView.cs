using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Com.Belrivio.Barcodescanner;

namespace Lanmerio.Android.Ecom.PriceChecker
{
    /// <summary>
    /// The scanner's camera view: decodes continuously between Start and Stop, within the framing
    /// rectangle set by SetRect, with a torch switch.
    /// </summary>
    [Register("lanmerio.LanmerioBarcodeView")]
    public class LanmerioBarcodeView : BarcodeView
    {
        public LanmerioBarcodeView(Context context) : base(context)
        {
        }

        public LanmerioBarcodeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The part of the preview that is decoded, in this view's coordinates.
        /// </summary>
        public Rect FramingRect { get; private set; }

        public void Start(IBarcodeCallback callback) => DecodeContinuous(callback);

        public void Stop() => StopDecoding();

        public void SetRect(Rect rect) => FramingRect = rect;

        public void ToggleTorch() => SetTorch(!Torch);
    }
}
