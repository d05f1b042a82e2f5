/*
 * Deserialized settings of the second trigger step: an on switch, text lists chosen by a positive
 * or zero balance or shown at start, and single texts for the refill, the personal data warning, a
 * successful registration and an info message.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos.Triggers
{
    public class StepTwoDto
    {
        [JsonProperty("isEnabled")]
        public bool IsEnabled { get; set; }

        [JsonProperty("positiveBalanceText")]
        public List<string> PositiveBalanceText { get; set; }

        [JsonProperty("zeroBalanceText")]
        public List<string> ZeroBalanceText { get; set; }

        [JsonProperty("onStartTriggerText")]
        public List<string> OnStartTriggerText { get; set; }

        [JsonProperty("aPayRefillText")]
        public string APayRefillText { get; set; }

        [JsonProperty("personalDataWarningText")]
        public string PersonalDataWarningText { get; set; }

        [JsonProperty("registrationSuccessfulText")]
        public string RegistrationSuccessfulText { get; set; }

        [JsonProperty("lanmerioPayInfoMessage")]
        public string LanmerioPayInfoMessage { get; set; }
    }
}
