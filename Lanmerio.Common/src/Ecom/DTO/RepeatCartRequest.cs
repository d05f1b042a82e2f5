/*
 * Request body holding only a merchant id string, set through the constructor and sent under
 * merchantId.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class RepeatCartRequest
    {
        public RepeatCartRequest(string merchantId) => MerchantId = merchantId;

        [JsonProperty("merchantId")]
        public string MerchantId { get; set; }
    }
}
