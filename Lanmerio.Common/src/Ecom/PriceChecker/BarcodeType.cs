namespace Lanmerio.Common.Ecom.PriceChecker
{
    /// <summary>
    /// The barcode kinds a scanner screen reads.
    /// </summary>
    public enum BarcodeType
    {
        Ean8,
        Ean13,
        QrCode
    }
}
