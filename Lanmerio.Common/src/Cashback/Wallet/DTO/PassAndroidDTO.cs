using Newtonsoft.Json;

namespace Lanmerio.Common.Cashback.Wallet.DTO
{
    /// <summary>
    /// The link that adds the pass to Google Wallet.
    /// </summary>
    public class PassAndroidDTO
    {
        [JsonProperty("addUrl")]
        public string AddUrl { get; set; }
    }
}
