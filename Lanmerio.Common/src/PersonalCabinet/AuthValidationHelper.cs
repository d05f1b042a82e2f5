using System;
using System.Text.RegularExpressions;
using Lanmerio.Common.PersonalCabinet.DomainModels;

namespace Lanmerio.Common.PersonalCabinet
{
    /// <summary>
    /// Checks of the account form fields. Names are letters (Cyrillic or Latin) with inner spaces,
    /// hyphens or apostrophes; the birth date must be of someone at least 18 years old.
    /// </summary>
    public static class AuthValidationHelper
    {
        private static readonly Regex NameRegex = new Regex(@"^[A-Za-zА-Яа-яЁё]+([ '\-][A-Za-zА-Яа-яЁё]+)*\s*$");
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsValidFirstName(string name) => !string.IsNullOrWhiteSpace(name) && NameRegex.IsMatch(name);

        public static bool IsValidLastName(string name) => !string.IsNullOrWhiteSpace(name) && NameRegex.IsMatch(name);

        public static bool IsValidEmail(string email) => !string.IsNullOrWhiteSpace(email) && EmailRegex.IsMatch(email.Trim());

        public static bool IsValidGender(Gender gender) => gender == Gender.Male || gender == Gender.Female;

        public static bool IsValidDateOfBirth(DateTime? date) =>
            date.HasValue && date.Value.Date <= DateTime.Today.AddYears(-18) && date.Value.Year >= 1900;
    }
}
