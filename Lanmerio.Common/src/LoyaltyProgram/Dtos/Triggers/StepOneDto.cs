/*
 * Deserialized settings of the first trigger step: an on switch, a count of how many times to show
 * it, and two lists of popup texts.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos.Triggers
{
    public class StepOneDto
    {
        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("timesToShowCount")]
        public int TimesToShowCount { get; set; }

        [JsonProperty("loyaltyPopupTexts")]
        public List<string> LoyaltyPopupTexts { get; set; }

        [JsonProperty("lanmerioPayPopupTexts")]
        public List<string> LanmerioPayPopupTexts { get; set; }
    }
}
