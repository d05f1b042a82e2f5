/*
 * The password recovery reply, with only the shared base response members.
 */
namespace Lanmerio.Common.PersonalCabinet.DTO
{
    public class RecoverPasswordResponseDto : BasePersonalCabinetResponseDto
    {
    }
}
