using System;

namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// The sign-up form's draft, cached between visits. The constructor's parameter names match
    /// the properties, so the cache's JSON reads back through it.
    /// </summary>
    public class SignUpCachedData
    {
        public SignUpCachedData(string phoneText, string firstName, string lastName, string emailText, Gender selectedGender, DateTime? birthday, bool subscriptionFlag)
        {
            PhoneText = phoneText;
            FirstName = firstName;
            LastName = lastName;
            EmailText = emailText;
            SelectedGender = selectedGender;
            Birthday = birthday;
            SubscriptionFlag = subscriptionFlag;
        }

        public string PhoneText { get; }
        public string FirstName { get; }
        public string LastName { get; }
        public string EmailText { get; }
        public Gender SelectedGender { get; }
        public DateTime? Birthday { get; }
        public bool SubscriptionFlag { get; }
    }
}
