/*
 * JSON answer of an enrollment; LoyaltyId is nullable, so a missing id reads as null.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    public class LoyaltyEnrollmentDto
    {
        [JsonProperty("loyaltyId")]
        public int? LoyaltyId { get; set; }
    }
}
