/*
 * Holds one contact's names and phone, and derives a family-first full name and uppercase initials
 * from them.
 */
using System;

namespace Lanmerio.Common.LoyaltyProgram.ViewModels.PointsTransfer.Points
{
    public class ContactViewModel
    {
        private readonly string _givenName;
        private readonly string _familyName;

        public ContactViewModel(string givenName, string familyName, string phone)
        {
            _givenName = givenName;
            _familyName = familyName;
            Phone = phone;
        }

        /// <summary>
        /// The family name comes first, followed by a space only when it is non-empty: given "Anna"
        /// and family "Ivanova" this gives "Ivanova Anna" and initials "IA". Null names throw here.
        /// </summary>
        public string FullName => (_familyName.Length > 0 ? _familyName + " " : string.Empty) + (_givenName.Length > 0 ? _givenName : string.Empty);

        public string Initials => ((_familyName.Length > 0 ? _familyName[0].ToString() : string.Empty) + (_givenName.Length > 0 ? _givenName[0].ToString() : string.Empty)).ToUpper();

        public string Phone { get; }
    }
}
