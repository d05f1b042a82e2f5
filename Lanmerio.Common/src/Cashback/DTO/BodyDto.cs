using Newtonsoft.Json;

namespace Lanmerio.Common.Cashback.DTO
{
    /// <summary>
    /// The user token and Magento account id that every cashback request carries in its body.
    /// </summary>
    public class BodyDto
    {
        public BodyDto(string token, int magentoId)
        {
            Token = token;
            MagentoId = magentoId;
        }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("magentoId")]
        public int MagentoId { get; set; }
    }
}
