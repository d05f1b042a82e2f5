/*
 * Unknown is the default value and, unlike the other members, has no display Description.
 */
using System.ComponentModel;

namespace Lanmerio.Common.PersonalCabinet.DomainModels
{
    public enum Gender
    {
        Unknown,
        [Description("Мужской")]
        Male,
        [Description("Женский")]
        Female,
        [Description("Другой")]
        Other
    }
}
