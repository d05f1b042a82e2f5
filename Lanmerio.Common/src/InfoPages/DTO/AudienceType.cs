namespace Lanmerio.Common.InfoPages.DTO
{
    /// <summary>
    /// Who an info page is for; a missing or blank value reads as All.
    /// </summary>
    public enum AudienceType
    {
        All,
        Authorized,
        Unauthorized
    }
}
