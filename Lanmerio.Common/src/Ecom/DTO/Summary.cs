/*
 * Holds cart totals: required sum, total, discounts, promo codes and total weight, plus optional
 * adult and non-adult subtotals with quantities, a bonus count and three delivery amounts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
   
    public class Summary
    {
        [JsonProperty("sum", Required = Required.Always)] 
        public Money Sum { get; set; }
        
        /// <summary>
        /// BonusGet is not required and is 0 when the key is absent.
        /// </summary>
        [JsonProperty("bonusGet")] 
        public int BonusGet { get; set; }
        
        [JsonProperty("total", Required = Required.Always)] 
        public Money Total { get; set; }
        
        [JsonProperty("adultSum")]
        public MoneyWithQuantity AdultSum { get; set; }
        
        [JsonProperty("nonAdultSum")]
        public MoneyWithQuantity NonAdultSum { get; set; }
        
        [JsonProperty("discounts", Required = Required.Always)] 
        public List<DiscountDto> Discounts { get; set; }
        
        /// <summary>
        /// PromoCodes is required and is read as a list of Image objects.
        /// </summary>
        [JsonProperty("promoCodes", Required = Required.Always)] 
        public List<Image> PromoCodes { get; set; }
        
        [JsonProperty("totalWeight", Required = Required.Always)] 
        public decimal TotalWeight { get; set; }
        
        /// <summary>
        /// DeliveryTotalPrice is read from the key price. It and the two delivery amounts below are
        /// non-nullable decimals, so a missing key gives 0.
        /// </summary>
        [JsonProperty("price")] 
        public decimal DeliveryTotalPrice { get; set; }
        
        [JsonProperty("delivery_price")] 
        public decimal DeliveryPrice { get; set; }
        
        [JsonProperty("delivery_over_price")] 
        public decimal DeliveryOverPrice { get; set; }

    }
}
