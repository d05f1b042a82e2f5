namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    /// <summary>
    /// Access level of a personal cabinet token: L10 anonymous, L20 for PIN requests, L80 for a
    /// signed-in user.
    /// </summary>
    public enum TokenLevel
    {
        L10,
        L20,
        L80
    }
}
