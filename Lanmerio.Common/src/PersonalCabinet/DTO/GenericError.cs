namespace Lanmerio.Common.PersonalCabinet.DTO
{
    /// <summary>
    /// Any error body of the account service, read before the caller's own type; code 102 is an
    /// expired token.
    /// </summary>
    public class GenericError : BasePersonalCabinetResponseDto
    {
    }
}
