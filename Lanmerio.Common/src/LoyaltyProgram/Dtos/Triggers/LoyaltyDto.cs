using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos.Triggers
{
    /// <summary>
    /// Settings of the two loyalty registration trigger steps.
    /// </summary>
    public class LoyaltyDto
    {
        [JsonProperty("stepOne")]
        public StepOneDto StepOne { get; set; }

        [JsonProperty("stepTwo")]
        public StepTwoDto StepTwo { get; set; }
    }
}
