/*
 * JSON shape that tells whether a card was blocked for fraud and gives the reason as free text.
 */
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    public class LoyaltyCardBlockDto
    {
        [JsonProperty("fraud")]
        public bool Fraud { get; set; }

        [JsonProperty("reason")]
        public string Reason { get; set; }
    }
}
