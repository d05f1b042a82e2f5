namespace Lanmerio.Common.BarcodeScanner
{
    /// <summary>
    /// A screen that reads barcodes with the camera: it gets each scanned text and says when the
    /// camera should analyse frames (not while a result or an error is shown).
    /// </summary>
    public interface IScannerViewModel
    {
        bool ScannerAnalysisEnabled { get; }

        void OnBarcodeResult(string text);

        void OnDialogErrorOkClicked();
    }
}
