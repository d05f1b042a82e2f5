using System;
using System.Globalization;
using System.Linq;
using Lanmerio.Common.Ecom.Cart.ViewModels;
using Lanmerio.Common.Ecom.ProducModels.ViewModels;
using Lanmerio.Common.Ecom.Products;

namespace Lanmerio.Common.Ecom.Cart.Managers
{
    /// <summary>
    /// The quantity a shopper types in the quantity dialog: the typed text (which may carry the
    /// unit alias, e.g. "1,5 кг") is cleaned while typing and turned into a cart quantity on done.
    /// </summary>
    public class ManualQtyHandler
    {
        public string OnQtyEnteredManually(ProductOffer offer, ProductItemViewModel itemViewModel, string newQtyWithAlias) =>
            Clean(newQtyWithAlias, (offer ?? itemViewModel.ProductOffer).UnitType);

        public string OnQtyEnteredManually(ProductOffer offer, CartItemViewModel itemViewModel, string newQtyWithAlias) =>
            Clean(newQtyWithAlias, (offer ?? itemViewModel.ProductOffer).UnitType);

        public double NormalizeQtyIfNeeded(ProductItemViewModel itemViewModel, ProductOffer offer) =>
            Normalize(itemViewModel.ManualInputQty, offer ?? itemViewModel.ProductOffer);

        public double NormalizeQtyIfNeeded(CartItemViewModel itemViewModel, ProductOffer offer) =>
            Normalize(itemViewModel.ManualInputQty, offer ?? itemViewModel.ProductOffer);

        /// <summary>
        /// Keeps digits and one decimal comma; pieces keep digits only. "1.5 кг" gives "1,5".
        /// </summary>
        private static string Clean(string text, ProductUnitType unitType)
        {
            var chars = (text ?? string.Empty).Replace('.', ',')
                .Where(c => char.IsDigit(c) || c == ',' && unitType != ProductUnitType.Unit).ToArray();
            var cleaned = new string(chars);
            var comma = cleaned.IndexOf(',');
            return comma < 0 ? cleaned : cleaned.Substring(0, comma + 1) + cleaned.Substring(comma + 1).Replace(",", string.Empty);
        }

        /// <summary>
        /// Unreadable text keeps the offer's quantity. Otherwise the quantity is capped by the
        /// stock (when known) and weighed goods are floored to a multiple of the basket step.
        /// </summary>
        private static double Normalize(string text, ProductOffer offer)
        {
            var cleaned = Clean(text, offer.UnitType).Replace(',', '.');
            if (!decimal.TryParse(cleaned, NumberStyles.Number, CultureInfo.InvariantCulture, out var qty))
            {
                return offer.Qty;
            }

            if (offer.QtyInStock > 0)
            {
                qty = Math.Min(qty, (decimal)offer.QtyInStock);
            }

            return offer.BasketStep > 0
                ? (double)CartHelper.ComputeStock((double)qty, offer.BasketStep, offer.UnitType)
                : (double)qty;
        }
    }
}
