/*
 * Holds the profile on the app side, with typed values where the wire form uses strings and
 * numbers, plus three derived read-only properties. PersonalCabinetService builds it from profile
 * replies and converts it back with ToProfileDto for updates and account creation.
 */
using System;
using System.Collections.Generic;

namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// The signed-in user's profile as the app keeps it (stored as JSON in preferences).
    /// </summary>
    public class ProfileModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Patronymic { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public Gender Gender { get; set; }
        public DateTime? Birthday { get; set; }
        public string Region { get; set; }
        public string City { get; set; }
        public string SourceRegistration { get; set; }
        /// <summary>
        /// Only Subscribes starts non-null; the other lists stay null until they are assigned.
        /// </summary>
        public List<SubscriptionModel> Subscribes { get; set; } = new List<SubscriptionModel>();
        public List<object> Stores { get; set; }
        public List<object> Addresses { get; set; }
        public string UserStatus { get; set; }
        public string ConfirmPhoneDt { get; set; }
        public string ClientAccountId { get; set; }
        public int MagentoAccountId { get; set; }
        public bool PhoneConfirmation { get; set; }
        public bool PrivacyPolicyFlag { get; set; }
        public bool LoyaltyFlag { get; set; }
        public string LoyaltyId { get; set; }
        public bool EReceiptEnabled { get; set; }
        public bool IsLanmerioEmployee { get; set; }
        public bool IsConfirmedSocialStatus { get; set; }

        /// <summary>
        /// Patronymic is left out. FirstName "Ivan" with a null LastName gives "Ivan ", which is
        /// trimmed to "Ivan". If both are null, the result is an empty string.
        /// </summary>
        public string FullName => $"{FirstName} {LastName}".Trim();

        /// <summary>
        /// False for a null, empty or whitespace-only e-mail.
        /// </summary>
        public bool HasEmail => !string.IsNullOrWhiteSpace(Email);

        /// <summary>
        /// The cashback QR payload: "002" followed by the account id.
        /// </summary>
        public string CashbackQrCode => $"002{ClientAccountId}";
    }
}
