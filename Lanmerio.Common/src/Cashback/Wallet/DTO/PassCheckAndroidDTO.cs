using Newtonsoft.Json;

namespace Lanmerio.Common.Cashback.Wallet.DTO
{
    /// <summary>
    /// Whether the loyalty pass can still be added to Google Wallet.
    /// </summary>
    public class PassCheckAndroidDTO
    {
        [JsonProperty("canAdd")]
        public bool CanAdd { get; set; }
    }
}
