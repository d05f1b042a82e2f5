/*
 * Contact data of the person receiving the order, written under the name, phone and email keys.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class CheckoutRecipient
    {
        [JsonProperty("name")] public string Name { get; set; }
        [JsonProperty("phone")] public string Phone { get; set; }
        [JsonProperty("email")] public string Email { get; set; }
    }
}
