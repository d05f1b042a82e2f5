/*
 * Holds one favourite product as the JSON reply gives it; prices, stock, discount, cashback,
 * collectible info, promotion and rating each come as their own DTO.
 */
using System.Collections.Generic;
using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.Profile
{
    /// <summary>
    /// A favourite product; most fields may be missing and the mapper fills defaults.
    /// </summary>
    public class FavoriteProductDto
    {
        [JsonProperty("id")] public int? Id { get; set; }

        [JsonProperty("code")] public string Code { get; set; }

        [JsonProperty("categoryCodes")] public List<CategoryCodeDto> CategoryCodes { get; set; }

        [JsonProperty("gimaId")] public int? GimaId { get; set; }

        [JsonProperty("title")] public string Title { get; set; }

        [JsonProperty("isAdult")] public bool? IsAdult { get; set; }

        /// <summary>
        /// Unlike the nullable flags around it, is_new is a plain bool, so a missing key leaves it
        /// false rather than null.
        /// </summary>
        [JsonProperty("is_new")] public bool IsNew { get; set; }

        [JsonProperty("saleActive")] public bool? SaleActive { get; set; }

        [JsonProperty("basketStep")] public double? BasketStep { get; set; }

        [JsonProperty("catalogImageId")] public int? CatalogImageId { get; set; }

        /// <summary>
        /// Price and OldPrice share the FavoritePriceDto shape, each with its own amount, currency
        /// and unit.
        /// </summary>
        [JsonProperty("price")] public FavoritePriceDto Price { get; set; }

        [JsonProperty("oldPrice")] public FavoritePriceDto OldPrice { get; set; }

        [JsonProperty("stock")] public StockDto Stock { get; set; }

        [JsonProperty("discount")] public DiscountDto Discount { get; set; }

        [JsonProperty("cashback")] public CashbackDto Cashback { get; set; }

        [JsonProperty("collectible")] public CollectibleInfoDto Collectible { get; set; }

        /// <summary>
        /// Keys mix camelCase and snake_case as the reply sends them, so each key must be kept
        /// exactly as written.
        /// </summary>
        [JsonProperty("plus_one_promotion")] public PlusOnePromotionDto PlusOnePromotion { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore leaves Rate unset when the reply gives null and leaves the key
        /// out on writing when Rate is null.
        /// </summary>
        [JsonProperty("rate", NullValueHandling = NullValueHandling.Ignore)]
        public Ecom.Reviews.DTO.RateDto Rate { get; set; }
    }
}
