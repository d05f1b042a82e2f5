using System.Collections.Generic;
using Lanmerio.Common.Ecom.Cart.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    /// <summary>
    /// Prices of the checkout. A price part is null when the cart has no such items.
    /// </summary>
    public class CheckoutSummary
    {
        [JsonProperty("price")] public Money Price { get; set; }
        [JsonProperty("delivery_price")] public Money DeliveryPrice { get; set; }
        [JsonProperty("non_adult_items_price")] public Money NonAdultItemsPrice { get; set; }
        [JsonProperty("adult_items_price")] public Money AdultItemsPrice { get; set; }
        [JsonProperty("discounts")] public List<CheckoutDiscountDto> Discounts { get; set; } = new List<CheckoutDiscountDto>();
        [JsonProperty("promocodes")] public List<PromocodeDto> Promocodes { get; set; } = new List<PromocodeDto>();
    }

    public class CheckoutDiscountDto
    {
        [JsonProperty("id")] public int Id { get; set; }
        [JsonProperty("type")] public CheckoutDiscountType Type { get; set; }
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("value")] public decimal? Value { get; set; }

        /// <summary>
        /// How much the discount takes off the order.
        /// </summary>
        [JsonProperty("change")] public decimal? Change { get; set; }
    }
}
