using System.Runtime.Serialization;

namespace Lanmerio.Common.Ecom.ProducModels.Filters
{
    /// <summary>
    /// The kind of a catalogue filter, read from its JSON "type" string.
    /// </summary>
    public enum ProductFilterType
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
