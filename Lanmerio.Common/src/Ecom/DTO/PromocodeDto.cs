/*
 * Describes a promo code: its id, type and status, optional links to a discount, gift and owner,
 * an optional decimal change, and its names, code and condition text.
 */
using Lanmerio.Common.Ecom.Cart.Enums;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class PromocodeDto
    {
        [JsonProperty("id")] public int Id { get; set; }
        /// <summary>
        /// Type and Status have no converter attribute, so their JSON form follows the serializer
        /// settings; with default settings they are numbers.
        /// </summary>
        [JsonProperty("type")] public PromocodeType Type { get; set; }
        [JsonProperty("status")] public PromocodeStatus Status { get; set; }
        /// <summary>
        /// These ids and Change are nullable, so a missing or null key gives null instead of 0.
        /// </summary>
        [JsonProperty("discount_id", Required = Required.Default)] public int? DiscountId { get; set; }
        [JsonProperty("gift_id", Required = Required.Default)] public int? GiftId { get; set; }
        [JsonProperty("owner_id", Required = Required.Default)] public int? OwnerId { get; set; }
        [JsonProperty("change", Required = Required.Default)] public decimal? Change { get; set; }
        [JsonProperty("name")] public string Name { get; set; } = string.Empty;
        [JsonProperty("comarch_promocode_name")] public string ComarchPromocodeName { get; set; }
        [JsonProperty("code")] public string Code { get; set; } = string.Empty;
        [JsonProperty("condition")] public string Condition { get; set; }
    }
}
