/*
 * Mirrors the profile JSON exchanged with the account service. It is the body of profile updates
 * and of account creation, and it arrives inside ProfileResponseDto. Each member is bound to a
 * fixed JSON key through JsonProperty, so the C# names can differ from the keys. ProfileModel
 * keeps several of these values in other types: bool for the two flags, DateTime? for the birthday
 * and Gender for the sex. Any conversion between the two types must therefore follow the wire
 * formats given in the summary.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lanmerio.Common.PersonalCabinet.DTO
{
    /// <summary>
    /// The account profile on the wire. PrivacyPolicyFlag is "1"/"0", LoyaltyFlag 1/0, Birthday
    /// "dd.MM.yyyy" and Sex a lower-case gender name.
    /// </summary>
    public class ProfileDto
    {
        [JsonProperty("givenName")]
        public string GivenName { get; set; }

        [JsonProperty("sn")]
        public string Sn { get; set; }

        [JsonProperty("patronymic")]
        public string Patronymic { get; set; }

        [JsonProperty("mail")]
        public string Mail { get; set; }

        [JsonProperty("telNumForReg")]
        public string TelNumForReg { get; set; }

        [JsonProperty("sex")]
        public string Sex { get; set; }

        [JsonProperty("birthday")]
        public string Birthday { get; set; }

        [JsonProperty("region")]
        public string Region { get; set; }

        [JsonProperty("city")]
        public string City { get; set; }

        [JsonProperty("sourceRegistration")]
        public string SourceRegistration { get; set; }

        [JsonProperty("subscribes")]
        public List<SubscriptionDto> Subscribes { get; set; }

        /// <summary>
        /// Typed as lists of object, so Json.NET fills them with whatever token objects it builds
        /// for untyped JSON, and no shape is enforced.
        /// </summary>
        [JsonProperty("stores")]
        public List<object> Stores { get; set; }

        [JsonProperty("addresses")]
        public List<object> Addresses { get; set; }

        [JsonProperty("userStatus")]
        public string UserStatus { get; set; }

        [JsonProperty("confirmPhoneDt")]
        public string ConfirmPhoneDt { get; set; }

        [JsonProperty("clientAccountId")]
        public string ClientAccountId { get; set; }

        [JsonProperty("magentoAccountId")]
        public int MagentoAccountId { get; set; }

        [JsonProperty("phoneConfirmation")]
        public bool PhoneConfirmation { get; set; }

        [JsonProperty("privacyPolicyFlag")]
        public string PrivacyPolicyFlag { get; set; }

        /// <summary>
        /// This member is an int, not a bool. A JSON null here, or in any other non-nullable
        /// member, makes Json.NET deserialization fail.
        /// </summary>
        [JsonProperty("loyaltyFlag")]
        public int LoyaltyFlag { get; set; }

        [JsonProperty("loyaltyId")]
        public string LoyaltyId { get; set; }

        [JsonProperty("ereceiptFlag")]
        public bool EreceiptFlag { get; set; }

        [JsonProperty("employeeFlag")]
        public bool EmployeeFlag { get; set; }
    }
}
