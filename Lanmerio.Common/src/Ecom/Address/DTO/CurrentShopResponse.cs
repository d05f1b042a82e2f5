using Lanmerio.Common.Ecom.DTO;
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.Address.DTO
{
    /// <summary>
    /// The user's shop, or the server's default shop when none is chosen.
    /// </summary>
    public class CurrentShopResponse
    {
        [JsonProperty("shop", Required = Required.Always)] public ShopDto Shop { get; set; }
    }
}
