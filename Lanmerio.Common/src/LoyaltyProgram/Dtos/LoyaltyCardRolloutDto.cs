using Newtonsoft.Json;

namespace Lanmerio.Common.LoyaltyProgram.Dtos
{
    /// <summary>
    /// Enrollment request of a virtual card, or of a plastic one with its number and CVC.
    /// </summary>
    public class LoyaltyCardRolloutDto
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("birthDate")]
        public string BirthDate { get; set; }

        [JsonProperty("cardNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string CardNumber { get; set; }

        [JsonProperty("cvcCode", NullValueHandling = NullValueHandling.Ignore)]
        public string CvcCode { get; set; }

        [JsonProperty("permissions")]
        public LoyaltyCardRolloutPermissionsDto Permissions { get; set; }
    }

    /// <summary>
    /// The consents sent with an enrollment; none is given by default.
    /// </summary>
    public class LoyaltyCardRolloutPermissionsDto
    {
    }
}
