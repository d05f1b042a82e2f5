// Stand-in for Com.Belrivio.Barcodescanner.BarcodeView and DefaultDecoderFactory (the barcode
// scanner's binding, the part 007 does not hold): there is no camera here; the view keeps its
// decoding state, and a scan (PerformScan, as the camera seeing a barcode) hands a BarcodeResult
// with that text to the callback while it decodes.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Com.Belrivio.Barcodescanner.Camera;
using Com.Google.Zxing;

namespace Com.Belrivio.Barcodescanner
{
    [Register("com/belrivio/barcodescanner/BarcodeView", DoNotGenerateAcw = true)]
    public class BarcodeView : FrameLayout
    {
        IBarcodeCallback callback;
        bool continuous;

        public BarcodeView(Context context) : base(context)
        {
        }

        public BarcodeView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CameraInstance CameraInstance { get; private set; }

        public IDecoderFactory DecoderFactory { get; private set; }

        public ICameraParametersCallback CameraParametersCallback { get; private set; }

        public bool IsPreviewActive => CameraInstance != null;

        public bool IsDecoding => callback != null;

        public bool Torch { get; private set; }

        public void SetDecoderFactory(IDecoderFactory decoderFactory)
        {
            DecoderFactory = decoderFactory;
        }

        public void ChangeCameraParameters(ICameraParametersCallback callback)
        {
            CameraParametersCallback = callback;
        }

        public void Resume()
        {
            // Resume only creates an empty CameraInstance here and opens no camera or preview,
            // unlike the library, whose resume starts the camera.
            CameraInstance ??= new CameraInstance();
        }

        public void Pause()
        {
            CameraInstance = null;
        }

        public void SetTorch(bool on)
        {
            // Only the flag is kept here; no flashlight is switched on or off, unlike the library.
            Torch = on;
        }

        public void DecodeSingle(IBarcodeCallback callback)
        {
            this.callback = callback;
            continuous = false;
        }

        public void DecodeContinuous(IBarcodeCallback callback)
        {
            this.callback = callback;
            continuous = true;
        }

        public void StopDecoding()
        {
            callback = null;
        }

        /// <summary>
        /// A barcode seen by the camera: while decoding, the callback gets a result with the text
        /// (a single decode then stops).
        /// </summary>
        public void PerformScan(string text)
        {
            var current = callback;
            if (current == null)
                return;
            if (!continuous)
                callback = null;
            current.BarcodeResult(new ScannedBarcodeResult(text));
        }
    }

    sealed class ScannedBarcodeResult : BarcodeResult
    {
        internal ScannedBarcodeResult(string text) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            ScannedText = text;
        }

        internal string ScannedText { get; }
    }

    public static class BarcodeResultText
    {
        /// <summary>
        /// Only results made by PerformScan carry text here, and any other BarcodeResult gives
        /// null, while the library's result gives its decoded text.
        /// </summary>
        extension(BarcodeResult result)
        {
            /// <summary>
            /// The decoded text.
            /// </summary>
            public string Text => (result as ScannedBarcodeResult)?.ScannedText;
        }
    }

    [Register("com/belrivio/barcodescanner/DefaultDecoderFactory", DoNotGenerateAcw = true)]
    public class DefaultDecoderFactory : Java.Lang.Object, IDecoderFactory
    {
        public DefaultDecoderFactory(ICollection<BarcodeFormat> decodeFormats)
        {
            DecodeFormats = decodeFormats?.ToArray() ?? Array.Empty<BarcodeFormat>();
        }

        public IReadOnlyList<BarcodeFormat> DecodeFormats { get; }

        /// <summary>
        /// No decoder: nothing is decoded from camera frames here.
        /// </summary>
        public Decoder CreateDecoder(IDictionary<DecodeHintType, object> hints)
        {
            return null;
        }
    }
}

namespace Com.Belrivio.Barcodescanner.Camera
{
    [Register("com/belrivio/barcodescanner/camera/CameraInstance", DoNotGenerateAcw = true)]
    public class CameraInstance : Java.Lang.Object
    {
    }

    [Register("com/belrivio/barcodescanner/camera/CameraManager", DoNotGenerateAcw = true)]
    public sealed class CameraManager : Java.Lang.Object
    {
        CameraManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The open camera; none is open here.
        /// </summary>
        public global::Android.Hardware.Camera Camera => null;
    }

    [Register("com/belrivio/barcodescanner/camera/CameraThread", DoNotGenerateAcw = true)]
    public sealed class CameraThread : Java.Lang.Object
    {
        CameraThread(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}

namespace Com.Google.Zxing
{
    [Register("com/google/zxing/BarcodeFormat", DoNotGenerateAcw = true)]
    public sealed class BarcodeFormat : Java.Lang.Enum
    {
        readonly string name;

        BarcodeFormat(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            this.name = name;
        }

        /// <summary>
        /// This stub defines only these three formats, with no Java object behind them, while
        /// ZXing's BarcodeFormat enum has many more.
        /// </summary>
        public static BarcodeFormat Ean8 { get; } = new BarcodeFormat("EAN_8");

        public static BarcodeFormat Ean13 { get; } = new BarcodeFormat("EAN_13");

        public static BarcodeFormat QrCode { get; } = new BarcodeFormat("QR_CODE");

        public override string ToString() => name;
    }
}
