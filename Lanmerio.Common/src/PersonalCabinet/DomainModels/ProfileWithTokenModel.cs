namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// A newly created account's profile with its L80 token.
    /// </summary>
    public class ProfileWithTokenModel : ProfileModel
    {
        public string Token { get; set; }
    }
}
