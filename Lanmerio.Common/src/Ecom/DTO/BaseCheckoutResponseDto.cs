/*
 * Holds the error code and message of a checkout JSON response, with "errorCode" read into Error.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.Ecom.DTO
{
    public class BaseCheckoutResponseDto
    {
        [JsonProperty("errorCode")]
        public string Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
