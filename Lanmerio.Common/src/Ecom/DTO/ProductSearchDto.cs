/*
 * Describes one product in search or listing results: identifiers, naming, flags, basket step and
 * weight, plus nested stock, price, old price, image, discount, cashback, promotion, collectible,
 * rating and modification data. Every nested block is optional, so each can be null when its key
 * is absent. Modifications is the only nested value given a starting value.
 */
using Lanmerio.Common.Common;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Lanmerio.Common.Ecom.DTO
{
    public class ProductSearchDto
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("gimaId")] public string GimaId { get; set; }
        /// <summary>
        /// Code is the only property marked Required.Always, so a payload without it fails to
        /// deserialize; Required.Default elsewhere behaves the same as giving no Required setting.
        /// </summary>
        [JsonProperty("code", Required = Required.Always)] public string Code { get; set; }
        [JsonProperty("brandName")] public string BrandName { get; set; }
        [JsonProperty("isAdult", Required = Required.Default)] public bool? IsAdult { get; set; }

        [JsonProperty("name")] public string Name { get; set; }
        /// <summary>
        /// ProductId is a string while Id is an int; they come from separate keys and are not
        /// converted into each other.
        /// </summary>
        [JsonProperty("productId")] public string ProductId { get; set; }
        [JsonProperty("icon")] public string Icon { get; set; }
        [JsonProperty("categoryName")] public string CategoryName { get; set; }
        [JsonProperty("type")] public string Type { get; set; }
        [JsonProperty("rating")] public string Rating { get; set; }
        [JsonProperty("tags")] public List<object> Tags { get; set; } 
        [JsonProperty("weight")] public float Weight { get; set; }
        [JsonProperty("basketStep")] public double BasketStep { get; set; }
        [JsonProperty("is_new")] public bool IsNew { get; set; }
        [JsonProperty("active")] public bool IsActive { get; set; }
        [JsonProperty("saleActive")] public bool IsSaleActive { get; set; }
        [JsonProperty("stock")] public StockDto Stock { get; set; }
        [JsonProperty("price")] public PriceDto Price { get; set; }
        [JsonProperty("oldPrice")] public PriceDto OldPrice { get; set; }
        [JsonProperty("image")] public ProductImageDto Image { get; set; }
        [JsonProperty("discount", Required = Required.Default)] public DiscountDto Discount { get; set; }
        [JsonProperty("cashback")] public CashbackDto Cashback { get; set; }
        [JsonProperty("plus_one_promotion")] public PlusOnePromotionDto PlusOnePromotion { get; set; }
        [JsonProperty("collectible")] public CollectibleInfoDto Collectible { get; set; }
        /// <summary>
        /// With NullValueHandling.Ignore, a null Rate is left out when writing, and a null in the
        /// payload leaves the property untouched.
        /// </summary>
        [JsonProperty("rate", NullValueHandling = NullValueHandling.Ignore)] public Ecom.Reviews.DTO.RateDto Rate { get; set; }
        /// <summary>
        /// Starts as an empty list; an explicit null in the payload still sets it to null, while a
        /// JSON array is added into the existing list.
        /// </summary>
        [JsonProperty("modifications", Required = Required.Default)] public List<ProductModificationDto> Modifications { get; set; } = new List<ProductModificationDto>();
    }
}
