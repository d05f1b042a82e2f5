using System.Globalization;

namespace Lanmerio.Common.Ecom.Products
{
    public static class ProductIdHelper
    {
        /// <summary>
        /// The server sends product ids as strings; null when the id is absent or not a number.
        /// </summary>
        public static long? TryGetProductId(string productId) =>
            long.TryParse(productId, NumberStyles.Integer, CultureInfo.InvariantCulture, out var id) ? id : (long?)null;
    }
}
