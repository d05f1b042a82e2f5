/*
 * The logout reply, which adds nothing to the shared base response members.
 */
namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class LogoutResponseDto : BasePersonalCabinetResponseDto
    {
    }
}
