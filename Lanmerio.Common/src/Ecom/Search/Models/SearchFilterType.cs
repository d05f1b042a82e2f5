using System.Runtime.Serialization;

namespace Lanmerio.Common.Ecom.Search.Models
{
    /// <summary>
    /// The kind of a search filter; the filters list is ordered by it.
    /// </summary>
    public enum SearchFilterType
    {
        [EnumMember(Value = "range")]
        Range,

        [EnumMember(Value = "radio")]
        Radio,

        [EnumMember(Value = "check")]
        Check,

        [EnumMember(Value = "multicheck")]
        MultiCheck
    }
}
