using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    /// <summary>
    /// A new account comes back with its L80 token.
    /// </summary>
    public class CreateNewAccountResponseDto : ProfileResponseDto
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }
}
