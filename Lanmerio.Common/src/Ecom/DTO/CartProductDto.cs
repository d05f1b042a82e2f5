/*
 * JSON shape of a cart item's product as Newtonsoft.Json reads it. The keys mix camelCase and
 * snake_case, so a C# property can be renamed freely, but changing a JsonProperty string stops
 * that field from being read. Value-type fields are nullable, so a missing key reads as null, not
 * as zero or false.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// The product of a cart item. Everything is optional here; the cart mapper decides which
    /// missing fields make the item invalid.
    /// </summary>
    public class CartProductDto
    {
        /// <summary>
        /// Two separate ids: a numeric Id and a string ProductId, each read from its own key.
        /// </summary>
        [JsonProperty("id")] public long? Id { get; set; }
        [JsonProperty("productId")] public string ProductId { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("code")] public string Code { get; set; }
        [JsonProperty("gimaId")] public string GimaId { get; set; }
        [JsonProperty("price")] public PriceDto Price { get; set; }
        [JsonProperty("oldPrice")] public PriceDto OldPrice { get; set; }
        /// <summary>
        /// A plain number, unlike Price and OldPrice, which are PriceDto objects.
        /// </summary>
        [JsonProperty("pricePerOne")] public double? PricePerOne { get; set; }
        [JsonProperty("saleActive")] public bool? SaleActive { get; set; }
        [JsonProperty("weight")] public double? Weight { get; set; }
        [JsonProperty("basketStep")] public double? BasketStep { get; set; }
        [JsonProperty("stock")] public StockDto Stock { get; set; }
        [JsonProperty("discount")] public DiscountDto Discount { get; set; }
        [JsonProperty("image")] public Image Image { get; set; }
        [JsonProperty("isAdult")] public bool? IsAdult { get; set; }
        /// <summary>
        /// This key and plus_one_promotion are snake_case, unlike their neighbours.
        /// </summary>
        [JsonProperty("is_new")] public bool? IsNew { get; set; }
        [JsonProperty("categoryCodes")] public List<string> CategoryCodes { get; set; }
        [JsonProperty("cashback")] public CashbackDto Cashback { get; set; }
        [JsonProperty("collectible")] public CollectibleInfoDto Collectible { get; set; }
        [JsonProperty("plus_one_promotion")] public PlusOnePromotionDto PlusOnePromotion { get; set; }
        [JsonProperty("tags")] public List<Tag> Tags { get; set; }
        [JsonProperty("modifications")] public List<ProductModificationDto> Modifications { get; set; }
    }
}
