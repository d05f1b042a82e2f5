/*
 * Defines the JSON shapes of a cart response and of the requests and results for changing cart
 * items, and maps each cart item into the app's product offer. ToProductModel checks the item's
 * product before building an offer. Items meant for ordering must have price and stock data, while
 * items marked unavailable may lack them. It always returns a minimal offer carrying the id, the
 * product id and the modifications, and it adds a full offer only when every check passes. The
 * public Map keeps only the chosen modifications that match the product's own modification list,
 * turning each matched value through the private Map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanmerio.Common.Ecom.Cart;
using Lanmerio.Common.Ecom.Extensions;
using Lanmerio.Common.Ecom.ProducModels;
using Lanmerio.Common.Ecom.Products;
using Lanmerio.Common.Extensions;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// All four cart sections are required, so a missing key fails deserialization.
    /// </summary>
    public class CartDto
    {
        /// <summary>
        /// Required.Always also rejects a key whose value is an explicit null, so a deserialized
        /// CartDto never has a null section.
        /// </summary>
        [JsonProperty("summary", Required = Required.Always)]
        public Summary Summary { get; set; }

        [JsonProperty("items", Required = Required.Always)]
        public List<CartItemDto> Items { get; set; }

        /// <summary>
        /// Unavailable items use the same item shape as orderable ones; ToProductModel takes a flag
        /// to check them less strictly.
        /// </summary>
        [JsonProperty("itemsUnavailable", Required = Required.Always)]
        public List<CartItemDto> ItemsUnavailable { get; set; }

        [JsonProperty("minCart", Required = Required.Always)]
        public MinCart MinCart { get; set; }
    }

    public class CartItemAddCommentRequest
    {
        /// <summary>
        /// Every request must carry the items array, even when it is empty.
        /// </summary>
        [JsonProperty("items", Required = Required.Always)]
        public ProductOfferBaseDto[] Items { get; set; }
    }

    public class CartItemChangedDto
    {
        [JsonProperty("basket", Required = Required.Always)]
        public MinCart Basket { get; set; }

        [JsonProperty("changed", Required = Required.Always)]
        public Changed[] Changed { get; set; }
    }

    public class CartItemDto
    {
        /// <summary>
        /// Count is a double, so fractional quantities are possible; ToProductModel divides Price
        /// and OldPrice by it to get per-unit amounts.
        /// </summary>
        [JsonProperty("count", Required = Required.Always)]
        public double Count { get; set; }

        /// <summary>
        /// The product sits under the short JSON key "p".
        /// </summary>
        [JsonProperty("p", Required = Required.Always)]
        public CartProductDto Product { get; set; }

        /// <summary>
        /// Required.Default lets the key be missing or null, so SelectedModifications may be null;
        /// Map treats that the same as an empty list.
        /// </summary>
        [JsonProperty("selectedModifications", Required = Required.Default)]
        public List<SelectedModificationDto> SelectedModifications { get; set; }

        /// <summary>
        /// Comment has no Required setting, so it may be absent; it is passed to the full offer
        /// unchanged.
        /// </summary>
        [JsonProperty("comment")]
        public string Comment { get; set; }
    }

    public static class CartItemDtoMapper
    {
        /// <summary>
        /// Returns a pair (full offer, minimal offer). When required fields are missing, the first
        /// is null and the second holds only the id, the product id and the modifications.
        /// </summary>
        public static (ProductOffer, ProductOffer) ToProductModel(this CartItemDto item, bool forUnavailable = false)
        {
            // Unavailable items are not required to have price or stock.
            if (forUnavailable)
            {
                // An image that is present but has no Id counts as invalid.
                if (item.Product.ProductId == null ||
                    string.IsNullOrWhiteSpace(item.Product.Name) ||
                    item.Product.SaleActive == null ||
                    item.Product.Weight == null ||
                    item.Product.BasketStep == null ||
                    string.IsNullOrWhiteSpace(item.Product.Code) ||
                    string.IsNullOrWhiteSpace(item.Product.GimaId) ||
                    (item.Product.Image != null && item.Product.Image.Id == null))
                {
                    // The first slot is null, so callers can tell the item could not be fully
                    // mapped, while the second slot still identifies the cart line and its
                    // modifications.
                    return (null,
                        new ProductOffer(
                            id: item.Product.Id,
                            productIdLong: ProductIdHelper.TryGetProductId(item.Product.ProductId),
                            selectedModifications: Map(item.SelectedModifications, item.Product.Modifications)
                        ));
                }
            }
            else
            {
                // Compared with the unavailable branch, this check also demands the price with its
                // currency, value and unit type, and the stock with its quantity and store id.
                if (item.Product.ProductId == null ||
                        string.IsNullOrWhiteSpace(item.Product.Name) ||
                        item.Product.Price == null ||
                        item.Product.Price.Currency == null ||
                        item.Product.Price.Value == null ||
                        item.Product.Price.UnitType == null ||
                        item.Product.SaleActive == null ||
                        item.Product.Weight == null ||
                        item.Product.Stock == null ||
                        item.Product.Stock.Qty == null ||
                        item.Product.Stock.StoreId == null ||
                        item.Product.BasketStep == null ||
                        string.IsNullOrWhiteSpace(item.Product.Code) ||
                        string.IsNullOrWhiteSpace(item.Product.GimaId))
                {
                    return (null,
                        new ProductOffer(
                            id: item.Product.Id,
                            productIdLong: ProductIdHelper.TryGetProductId(item.Product.ProductId),
                            selectedModifications: Map(item.SelectedModifications, item.Product.Modifications)
                        ));
                }

                // A discount that is present must have its value, percent and end date all set.
                if (item.Product.Discount != null && (item.Product.Discount.Value == null || item.Product.Discount.ValueInPercent == null || item.Product.Discount.EndDate == null))
                {
                    // A partial discount gives the same id-only fallback as a missing required
                    // field.
                    return (null,
                        new ProductOffer(
                            id: item.Product.Id,
                            productIdLong: ProductIdHelper.TryGetProductId(item.Product.ProductId),
                            selectedModifications: Map(item.SelectedModifications, item.Product.Modifications)
                        ));
                }

                // Unlike the unavailable branch, the image rule is checked after the other rules,
                // but it leads to the same fallback.
                if (item.Product.Image != null && item.Product.Image.Id == null)
                {
                    return (null, new ProductOffer(
                        id: item.Product.Id,
                        productIdLong: ProductIdHelper.TryGetProductId(item.Product.ProductId),
                        selectedModifications: Map(item.SelectedModifications, item.Product.Modifications)
                    ));
                }
            }
            // Unit price: PricePerOne (times 10 for per-100 g prices), otherwise Price / Count,
            // otherwise 0. For example, a Price of 300 with Count 3 gives 100.
            var oldPrice = item.Product?.PricePerOne != null && item.Product?.Price?.UnitType != null
                ? (item.Product.Price.UnitType.Value != ProductUnitType.Gram_100
                    ? item.Product.PricePerOne.Value
                    : item.Product.PricePerOne.Value * 10)
                : item.Product.Price?.Value != null
                    ? item.Product.Price.Value.Value / item.Count
                    : 0;

            // Only checked fields are unwrapped with .Value here: SaleActive, Weight and
            // BasketStep pass the null checks in both branches, so these reads cannot hit a null.
            // For unavailable items, Price and Stock may still be null, so unitType falls back to
            // Unit and qtyInStock falls back to 0. With a per-100 g unit type, a PricePerOne of 50
            // gives a normal price of 500. An OldPrice of 600 with Count 3 gives 200, and a
            // missing OldPrice stays null. Tags is passed by position as the last argument.
            return (new ProductOffer(
                id: item.Product.Id,
                productIdLong: ProductIdHelper.TryGetProductId(item.Product.ProductId),
                qty: item.Count,
                title: item.Product.Name,
                normalPrice: oldPrice,
                oldPrice: item.Product.OldPrice?.Value / item.Count,
                isSaleActive: item.Product.SaleActive.Value,
                discount: Mapper.Map(item.Product.Discount),
                weight: item.Product.Weight.Value,
                media: item.Product.Image?.Id,
                qtyInStock: item.Product.Stock?.Qty ?? 0,
                categoryCodes: new List<CategoryCodeDto>(item.Product.CategoryCodes?.Select(code => new CategoryCodeDto() { Code = code }) ?? new List<CategoryCodeDto>()),
                unitType: item.Product.Price?.UnitType ?? ProductUnitType.Unit,
                qtyStep: item.Product.BasketStep.Value,
                code: item.Product.Code,
                gimaId: item.Product.GimaId,
                isAdult: item.Product.IsAdult.GetValueOrDefault(),
                isNew: item.Product.IsNew,
                selectedModifications: Map(item.SelectedModifications, item.Product.Modifications),
                cashback: item.Product.Cashback == null ? null : Lanmerio.Common.Ecom.Products.Mapper.Map(item.Product.Cashback),
                collectible: item.Product.Collectible == null ? null : Lanmerio.Common.Ecom.Products.Mapper.Map(item.Product.Collectible),
                plusOnePromotion: item.Product.PlusOnePromotion == null ? null : Lanmerio.Common.Ecom.Products.Mapper.Map(item.Product.PlusOnePromotion),
                comment: item.Comment,
                 item.Product.Tags
            ),
            new ProductOffer(
                    id: item.Product.Id,
                    productIdLong: ProductIdHelper.TryGetProductId(item.Product.ProductId),
                    selectedModifications: Map(item.SelectedModifications, item.Product.Modifications)
                ));
        }

        /// <summary>
        /// Keeps only selections whose code and value both exist among the product's modifications
        /// and drops the rest; returns an empty list when either input is null or empty.
        /// </summary>
        public static List<SelectedModification> Map(this List<SelectedModificationDto> dtoSelected, List<ProductModificationDto> dtoModifications)
        {
            if (dtoSelected.IsNullOrEmpty() || dtoModifications.IsNullOrEmpty())
            {
                return new List<SelectedModification>();
            }
            var mapped = new List<SelectedModification>();
            // The output keeps the order of the selected list, and every match adds one entry.
            foreach (var selected in dtoSelected)
            {
                // If codes repeat, the first match wins.
                var modification = dtoModifications.FirstOrDefault(c => c.Code == selected.Code);
                // Drops a selection whose code is not among the product's modifications.
                if (modification == null)
                {
                    continue;
                }
                // The value is searched only within the matched modification, so a value that
                // belongs to some other modification does not count.
                var modificationVal = modification.Values.FirstOrDefault(c => c.Value == selected.Value);
                if (modificationVal == null)
                {
                    continue;
                }

                // The name comes from the product's modification, because the selection DTO
                // supplies only the code and the value.
                var model = new SelectedModification(modification.Code, modification.Name, modificationVal.Map());
                mapped.Add(model);
            }
            return mapped;
        }

        /// <summary>
        /// The DTO's Value becomes Key, and its Image becomes ImageIds.
        /// </summary>
        private static Lanmerio.Common.Ecom.ProducModels.ProductModificationValue Map(this ProductModificationValueDto dto)
        {
            return new Lanmerio.Common.Ecom.ProducModels.ProductModificationValue
            {
                Description = dto.Description,
                ImageIds = dto.Image,
                Key = dto.Value,
                PreviewImageId = dto.PreviewImageId
            };
        }
    }
}
