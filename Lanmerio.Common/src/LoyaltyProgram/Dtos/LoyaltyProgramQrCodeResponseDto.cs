/*
 * Response body that Newtonsoft.Json fills with one string, the qrCode key.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    public class LoyaltyProgramQrCodeResponseDto
    {
        /// <summary>
        /// Stays null when the JSON has no qrCode key.
        /// </summary>
        [JsonProperty("qrCode")]
        public string QrCode { get; set; }
    }
}
