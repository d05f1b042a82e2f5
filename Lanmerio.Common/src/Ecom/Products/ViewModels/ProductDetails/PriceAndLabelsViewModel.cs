/*
 * Price, discount and rating texts are formatted from the product on every read and nothing is
 * cached.
 */
using Lanmerio.Common.Base;
using Lanmerio.Common.Ecom.ProducModels;

namespace Lanmerio.Common.Ecom.Products.ViewModels.ProductDetails
{
    /// <summary>
    /// Title, price block (current, old, discount) and the rating line of the product card.
    /// </summary>
    public class PriceAndLabelsViewModel : BaseItemViewModel
    {
        private readonly Product _product;

        public PriceAndLabelsViewModel(Product product)
        {
            _product = product;
        }

        public string Title => _product.Title ?? _product.Name ?? string.Empty;

        /// <summary>
        /// A missing price counts as per unit.
        /// </summary>
        private ProductUnitType UnitType => _product.Price?.UnitType ?? ProductUnitType.Unit;

        /// <summary>
        /// Per-100 g prices are shown per kilogram, as in the cart.
        /// </summary>
        public string Price => $"{(_product.Price?.Value ?? 0) * (UnitType == ProductUnitType.Gram_100 ? 10 : 1):C2}";

        public string PerUnitText => "Цена за " + UnitType.ToPerUnitString();

        /// <summary>
        /// Both the discount and the old price must be present; otherwise every sale text below is
        /// empty.
        /// </summary>
        public bool IsSaleActive => _product.Discount != null && _product.OldPrice != null;

        public string OldPrice => IsSaleActive ? $"{_product.OldPrice.Value:C2}" : string.Empty;

        public string DiscountText => IsSaleActive ? $"-{_product.Discount.ValueInPercent}%" : string.Empty;

        public string DiscountEndDate => IsSaleActive ? $"до {_product.Discount.EndDate:dd/MM}" : string.Empty;

        public bool IsLoyaltyProgramSale => IsSaleActive && _product.Discount.IsLoyaltyProgramDiscount;

        /// <summary>
        /// A rating with no reviews counts as no rating.
        /// </summary>
        public bool HasRating => _product.Rate != null && _product.Rate.ReviewsCount > 0;

        /// <summary>
        /// At most one decimal is shown: 4.0 shows as 4 and 4.56 as 4.6.
        /// </summary>
        public string Rating => HasRating ? $"{_product.Rate.Rating:0.#}" : "Нет отзывов";

        public string ReviewsCount => HasRating ? $"{_product.Rate.ReviewsCount}" : string.Empty;
    }
}
