using System.Runtime.Serialization;

namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// The kind of points in the loyalty server's answers; the wire codes are those the balance
    /// mapping reads.
    /// </summary>
    public enum ExpirationPointType
    {
        [EnumMember(Value = "AUCH_PT")]
        Points,

        [EnumMember(Value = "EXTRA_PT")]
        EPoints,

        [EnumMember(Value = "STAMP_PT")]
        Stamps,

        [EnumMember(Value = "PROMO_PT")]
        PromoPoints
    }
}
