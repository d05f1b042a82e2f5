namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// The account service's answer about a phone: 0 no account yet, 1 registered, 2 the account
    /// needs an e-mail.
    /// </summary>
    public enum PhoneStatus
    {
        New = 0,
        Registered = 1,
        MailRequired = 2
    }
}
