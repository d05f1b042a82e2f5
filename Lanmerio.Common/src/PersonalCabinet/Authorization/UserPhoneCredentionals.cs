namespace Lanmerio.Common.PersonalCabinet.Authorization
{
    /// <summary>
    /// A confirmed phone: the number, the PIN it was confirmed with and, when issued, its L80
    /// token.
    /// </summary>
    public class UserPhoneCredentionals
    {
        public UserPhoneCredentionals(string phone, string pin, string phoneToken80)
        {
            Phone = phone;
            Pin = pin;
            PhoneToken80 = phoneToken80;
        }

        public string Phone { get; }
        public string Pin { get; }
        public string PhoneToken80 { get; }
    }
}
