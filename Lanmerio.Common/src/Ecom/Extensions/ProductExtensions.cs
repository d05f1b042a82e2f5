/*
 * Extension helpers for catalog products: flattening category paths into text, formatting cashback
 * labels, and building a cart ProductOffer from a Product. The category helpers join CategoryCodes
 * names with "/". The cashback text appends either a percent sign or a noun declined by
 * GrammarHelper for the amount. CreateOffer copies product fields into the offer constructor, with
 * fallbacks for missing values.
 */
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.DTO;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Lanmerio.Common.Ecom.Extensions
{
    using Cashback = Lanmerio.Common.Ecom.ProducModels.Cashback;
    public static class ProductExtensions
    {
        public static string GetPlainCategory(this ProductOffer offer)
        {
            var categories = offer.CategoryCodes;
            if (categories == null || categories.Count == 0)
            {
                return null;
            }

            var builder = new StringBuilder();
            foreach (var category in categories)
            {
                builder.Append(category.Name + "/");
            }

            // Drops the "/" added after the last name, so names A and B build "A/B/" and return
            // "A/B"; the empty case returned earlier, so the length is at least 1.
            builder.Length -= 1;
            return builder.ToString();
        }

        public static string GetPlainCategory(this Product offer)
        {
            var categories = offer.CategoryCodes;
            if (categories == null || categories.Count == 0)
            {
                return null;
            }

            var builder = new StringBuilder();
            foreach (var category in categories)
            {
                builder.Append(category.Name + "/");
            }

            // Same trailing-slash trim as the ProductOffer overload.
            builder.Length -= 1;
            return builder.ToString();
        }

        public static string GetFormattedText(this Cashback cashbackInfo)
        {
            if (cashbackInfo == null)
            {
                return string.Empty;
            }

            var cashbackCalculationType = GetCashbackCalculationType(cashbackInfo);

            // The amount is followed directly by the unit suffix, so 5 with Percent gives "Кешбэк
            // 5%".
            return $"Кешбэк {cashbackInfo.Amount}{cashbackCalculationType}";
        }

        private static string GetCashbackCalculationType(Cashback cashbackInfo)
        {
            // Calculation types other than Percent and Points add no suffix, leaving only the
            // number.
            switch (cashbackInfo.CalculationType)
            {
                case CashbackCalculationType.Percent:
                    return "%";
                case CashbackCalculationType.Points:
                    return GrammarHelper.DeclineNoun(cashbackInfo.Amount, " балл", " балла", " баллов");
                default:
                    return string.Empty;
            }
        }
    }

    static class ProductOfferExtensions  
{
        /// <summary>
        /// product must not be null: Id, ProductId and the qty fallback read it before any ?. check
        /// is reached.
        /// </summary>
        public static ProductOffer CreateOffer(this Product product, double? qty = null, List<SelectedModification> modifications = null)
        {
            // qty falls back to BasketStep, the title to Name and then an empty string, and a
            // missing price, weight or stock becomes 0. A price per 100 g is multiplied by 10, so
            // 45.5 per 100 g is stored as 455. The image is the first media entry, or else the
            // image id.
            return new ProductOffer(
                (long?)product.Id,
                ProductIdHelper.TryGetProductId(product.ProductId),
                qty ?? product.BasketStep,
                product?.Title ?? product?.Name ?? string.Empty,
                product?.Price?.UnitType == ProductUnitType.Gram_100 ? (product?.Price?.Value * 10) ?? 0 : product?.Price?.Value ?? 0,
                product?.OldPrice?.Value,
                product?.IsSaleActive ?? false,
                product?.Discount,
                product?.Weight ?? 0,
                product?.Media?.FirstOrDefault() ?? product?.Image?.Id,
                product?.Stock?.Qty ?? 0,
                product?.CategoryCodes,
                product?.Price?.UnitType ?? ProductUnitType.Unit,
                product?.BasketStep ?? 1,
                product.Code,
                product.GimaId,
                product.IsAdult,
                product.IsNew,
                modifications ?? new List<SelectedModification>(),
                product.Cashback,
                product.Collectible,
                product.PlusOnePromotion
                );
        }
    }
}
