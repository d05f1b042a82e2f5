using System.Runtime.Serialization;

namespace Lanmerio.Common.LoyaltyProgram.Enums
{
    /// <summary>
    /// Status of the loyalty card as the balance answer gives it; None when it is not known yet.
    /// </summary>
    public enum LoyaltyCardStatus
    {
        None,

        [EnumMember(Value = "ACTIVE")]
        Active,

        [EnumMember(Value = "BLOCKED")]
        Blocked,

        [EnumMember(Value = "PRE_OPEN")]
        PreOpen,

        [EnumMember(Value = "LOYALTY_ROLLOUT")]
        LoyaltyRollout,

        [EnumMember(Value = "CLOSED_BY_EMISSION")]
        ClosedByEmission,

        [EnumMember(Value = "CLOSED_BY_OWNER")]
        ClosedByOwner,

        [EnumMember(Value = "CLOSED_BY_FRAUD")]
        ClosedByFraud
    }
}
