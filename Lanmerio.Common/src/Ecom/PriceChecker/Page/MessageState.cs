namespace Lanmerio.Common.Ecom.PriceChecker.Page
{
    /// <summary>
    /// How a price checker message is shown: plainly, or as a red warning.
    /// </summary>
    public enum MessageState
    {
        Default,
        Red
    }
}
