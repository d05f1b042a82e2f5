namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// An e-mail sign-in waiting for its phone to be confirmed, with the e-mail account's L80
    /// token.
    /// </summary>
    public class UserEmailCredentionals
    {
        public UserEmailCredentionals(string email, string password, string emailToken80)
        {
            Email = email;
            Password = password;
            EmailToken80 = emailToken80;
        }

        public string Email { get; }
        public string Password { get; }
        public string EmailToken80 { get; }
    }
}
